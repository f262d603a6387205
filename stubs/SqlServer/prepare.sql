-- Part of the SQL Server stand-in. SQL Server's INFORMATION_SCHEMA.TABLES lists only the
-- database's own tables; PostgreSQL's also lists the base tables of pg_catalog and
-- information_schema that PUBLIC may read. Run as the postgres superuser in the served
-- database, this takes PUBLIC's SELECT on them away, so that the owner sees only its own.
DO $$
DECLARE
    t record;
BEGIN
    FOR t IN SELECT table_schema, table_name FROM information_schema.tables
             WHERE table_schema IN ('pg_catalog', 'information_schema') AND table_type = 'BASE TABLE'
    LOOP
        EXECUTE format('REVOKE SELECT ON %I.%I FROM PUBLIC', t.table_schema, t.table_name);
    END LOOP;
END
$$;
