// Stands in for SQL Server, which can't be had here. It listens on 127.0.0.1 at the port given
// as its argument (default 1433) and speaks the part of TDS that Mono's SqlClient uses: PRELOGIN
// without encryption, LOGIN7, SQL batches and sp_executesql RPCs with NVARCHAR parameters. Each
// query goes on to PostgreSQL (PGHOST and PGPORT, default localhost:5432) as the login's user,
// with its password, in its database; every result column comes back as NVARCHAR text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;

namespace SqlServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port);

            while (true)
            {
                var session = new Session(listener.AcceptTcpClient());
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }

    public class Session
    {
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private string connectionString;

        public Session(TcpClient client)
        {
            this.client = client;
            this.stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var message = this.ReadMessage(out var type);

                    // Only these four message types get an answer. Any other, such as an attention
                    // (type 6), is read and dropped with no reply, whereas SQL Server answers an
                    // attention with a DONE token marked as acknowledged.
                    if (type == 0x12)
                    {
                        // VERSION (6 bytes at 11) and ENCRYPTION (1 byte at 17) = not supported
                        this.Send(new byte[] { 0x00, 0x00, 11, 0x00, 6, 0x01, 0x00, 17, 0x00, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02 });
                    }
                    else if (type == 0x10)
                    {
                        this.Login(message);
                    }
                    else if (type == 0x01)
                    {
                        var headers = BitConverter.ToInt32(message, 0);
                        this.Execute(Encoding.Unicode.GetString(message, headers, message.Length - headers), new List<NpgsqlParameter>());
                    }
                    else if (type == 0x03)
                    {
                        this.ExecuteSql(message);
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                this.client.Close();
            }
        }

        private byte[] ReadMessage(out int type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            do
            {
                this.stream.ReadExactly(header);
                type = header[0];
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                this.stream.ReadExactly(body);
                message.Write(body);
            }
            while ((header[1] & 0x01) == 0);

            return message.ToArray();
        }

        private void Send(byte[] message)
        {
            byte packetId = 1;
            var offset = 0;
            do
            {
                // Packets are always cut at 4096 bytes including the 8-byte header, whatever
                // packet size the login asked for. SQL Server instead splits its replies at the
                // size agreed during login.
                var length = Math.Min(4088, message.Length - offset);
                var last = offset + length == message.Length;
                this.stream.Write(new byte[] { 0x04, (byte)(last ? 0x01 : 0x00), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0 });
                this.stream.Write(message, offset, length);
                offset += length;
            }
            while (offset < message.Length);
        }

        private static string LoginString(byte[] message, int index)
        {
            var offset = BitConverter.ToUInt16(message, 36 + 4 * index);
            var length = BitConverter.ToUInt16(message, 38 + 4 * index);
            return Encoding.Unicode.GetString(message, offset, length * 2);
        }

        private void Login(byte[] message)
        {
            // the password is the 3rd string: XOR each byte with 0xA5, then swap its nibbles
            var offset = BitConverter.ToUInt16(message, 44);
            var password = new byte[BitConverter.ToUInt16(message, 46) * 2];
            for (var i = 0; i < password.Length; i++)
            {
                var b = message[offset + i] ^ 0xA5;
                password[i] = (byte)((b >> 4) | (b << 4));
            }

            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = Environment.GetEnvironmentVariable("PGHOST") ?? "localhost",
                Port = int.Parse(Environment.GetEnvironmentVariable("PGPORT") ?? "5432"),
                Username = LoginString(message, 1),
                Password = Encoding.Unicode.GetString(password),
                Database = LoginString(message, 8)
            };
            builder["Server Compatibility Mode"] = "NoTypeLoading";

            var tokens = new Tokens();
            try
            {
                using (var connection = new NpgsqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                }
            }
            catch (NpgsqlException e)
            {
                // The number and severity match SQL Server's failed-login error, but the text is
                // PostgreSQL's own message rather than SQL Server's login-failed wording.
                tokens.Error(18456, 14, e.Message);
                tokens.Done(0x0002, 0);
                this.Send(tokens.ToArray());
                return;
            }

            this.connectionString = builder.ConnectionString;
            tokens.Writer.Write((byte)0xAD);
            tokens.Writer.Write((ushort)(10 + 2 * Tokens.ServerName.Length));
            tokens.Writer.Write(new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04 });
            tokens.Name(Tokens.ServerName);
            tokens.Writer.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            tokens.Writer.Write(new byte[] { 0xE3, 8, 0, 0x07, 5 });
            tokens.Writer.Write(Collation);
            tokens.Writer.Write((byte)0);
            tokens.Done(0, 0);
            this.Send(tokens.ToArray());
        }

        private void ExecuteSql(byte[] message)
        {
            // ALL_HEADERS, then 0xFFFF, procedure id 10 (sp_executesql) and 2 option bytes
            var position = BitConverter.ToInt32(message, 0) + 6;
            var names = new List<string>();
            var values = new List<string>();
            while (position < message.Length)
            {
                var nameLength = message[position] * 2;
                names.Add(Encoding.Unicode.GetString(message, position + 1, nameLength));
                // status byte, NVARCHAR 0xE7, maximum length and collation
                position += 1 + nameLength + 1 + 1 + 2 + 5;
                var length = BitConverter.ToUInt16(message, position);
                position += 2;
                values.Add(length == 0xFFFF ? null : Encoding.Unicode.GetString(message, position, length));
                position += length == 0xFFFF ? 0 : length;
            }

            var parameters = new List<NpgsqlParameter>();
            // Entries 0 and 1 are the statement and its parameter declaration. The declaration is
            // skipped, so unlike SQL Server nothing here checks or converts a parameter to its
            // declared type, and each value goes on as a string or null.
            for (var i = 2; i < names.Count; i++)
            {
                parameters.Add(new NpgsqlParameter(names[i], (object)values[i] ?? DBNull.Value));
            }

            this.Execute(values[0], parameters);
        }

        private void Execute(string sql, List<NpgsqlParameter> parameters)
        {
            var tokens = new Tokens();
            try
            {
                using (var connection = new NpgsqlConnection(this.connectionString))
                using (var command = new NpgsqlCommand(sql, connection))
                {
                    connection.Open();
                    command.Parameters.AddRange(parameters.ToArray());
                    using (var reader = command.ExecuteReader())
                    {
                        var rows = 0;
                        if (reader.FieldCount > 0)
                        {
                            tokens.Writer.Write((byte)0x81);
                            tokens.Writer.Write((ushort)reader.FieldCount);
                            for (var i = 0; i < reader.FieldCount; i++)
                            {
                                // user type, flags (nullable), NVARCHAR(4000) and its collation, name
                                tokens.Writer.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00, 0xE7, 0x40, 0x1F });
                                tokens.Writer.Write(Collation);
                                tokens.Name(reader.GetName(i));
                            }

                            while (reader.Read())
                            {
                                tokens.Writer.Write((byte)0xD1);
                                for (var i = 0; i < reader.FieldCount; i++)
                                {
                                    var text = reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                                    tokens.Text(text);
                                }
                                rows++;
                            }
                        }
                        else
                        {
                            rows = Math.Max(reader.RecordsAffected, 0);
                        }

                        tokens.Done(0x0010, rows);
                    }
                }
            }
            catch (Exception e)
            {
                tokens = new Tokens();
                // Every failure, whatever its cause, comes back as number 50000 at severity 16,
                // where SQL Server would give the number and severity of the actual error.
                tokens.Error(50000, 16, e.Message);
                tokens.Done(0x0002, 0);
            }

            this.Send(tokens.ToArray());
        }
    }

    public class Tokens
    {
        public const string ServerName = "SqlServer";

        private readonly MemoryStream buffer = new MemoryStream();

        public Tokens()
        {
            this.Writer = new BinaryWriter(this.buffer, Encoding.Unicode);
        }

        public BinaryWriter Writer { get; private set; }

        public byte[] ToArray()
        {
            this.Writer.Flush();
            return this.buffer.ToArray();
        }

        public void Name(string name)
        {
            this.Writer.Write((byte)name.Length);
            this.Writer.Write(Encoding.Unicode.GetBytes(name));
        }

        public void Text(string text)
        {
            if (text == null)
            {
                this.Writer.Write((ushort)0xFFFF);
                return;
            }

            var bytes = Encoding.Unicode.GetBytes(text);
            this.Writer.Write((ushort)bytes.Length);
            this.Writer.Write(bytes);
        }

        public void Error(int number, byte severity, string message)
        {
            var text = Encoding.Unicode.GetBytes(message);
            this.Writer.Write((byte)0xAA);
            this.Writer.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + 2 * ServerName.Length + 1 + 4));
            this.Writer.Write(number);
            this.Writer.Write((byte)1);
            this.Writer.Write(severity);
            this.Writer.Write((ushort)(text.Length / 2));
            this.Writer.Write(text);
            this.Name(ServerName);
            this.Writer.Write((byte)0);
            this.Writer.Write(0);
        }

        public void Done(ushort status, long rows)
        {
            this.Writer.Write((byte)0xFD);
            this.Writer.Write(status);
            this.Writer.Write((ushort)0xC1);
            this.Writer.Write(rows);
        }
    }
}
