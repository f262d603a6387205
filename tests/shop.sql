-- The test database: types that PostgreSQL's INFORMATION_SCHEMA names as SQL Server does.
CREATE TABLE "Customers" ("CustomerId" bigint PRIMARY KEY, "Name" text NOT NULL, "Joined" date);
CREATE TABLE "Products" ("ProductId" bigint PRIMARY KEY, "Description" text NOT NULL, "Price" money NOT NULL);
CREATE TABLE "Orders" ("OrderId" bigint PRIMARY KEY, "CustomerId" bigint NOT NULL REFERENCES "Customers",
    "ProductId" bigint REFERENCES "Products", "Quantity" smallint NOT NULL, "Shipped" bit);
CREATE TABLE "Employees" ("EmployeeId" bigint PRIMARY KEY, "Age" smallint, "FullName" text NOT NULL,
    "ManagerId" bigint REFERENCES "Employees");
