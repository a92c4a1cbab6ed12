// Stand-in for SQL Server: the pages' SqlConnection, SqlCommand and SqlDataAdapter, in the global
// namespace so that they are found before System.Data.SqlClient, run the pages' T-SQL on PostgreSQL.
// The pages' own connection strings name a SQL Server that can't be had here: each command opens its
// own connection with the ForumProj connection string of Web.config and closes it after.
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;

public class SqlConnection
{
    public SqlConnection(string connectionString) { }

    public void Open() { }

    public void Close() { }

    internal static NpgsqlConnection Connect()
    {
        return new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ForumProj"].ConnectionString);
    }
}

public class SqlCommand
{
    internal readonly NpgsqlCommand Command;
    internal readonly string Sql;

    public SqlCommand(string sql, SqlConnection connection)
    {
        Sql = sql;
        Command = new NpgsqlCommand(ToPostgres(sql));
    }

    public NpgsqlParameterCollection Parameters { get { return Command.Parameters; } }

    public int ExecuteNonQuery()
    {
        using (var connection = SqlConnection.Connect())
        {
            connection.Open();
            Command.Connection = connection;
            return Command.ExecuteNonQuery();
        }
    }

    // Rewrites only the T-SQL forms that the pages send.
    static string ToPostgres(string sql)
    {
        sql = Regex.Replace(sql, @"\[(\w+)\]", "$1");
        sql = Regex.Replace(sql, @"convert\(varchar\(10\),\s*(\w+),\s*111\)", "to_char($1,'YYYY/MM/DD')", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @",\s*\+\s*'", " || '");
        return Regex.Replace(sql, @"'\s*\+", "' ||");
    }
}

public class SqlDataAdapter
{
    public SqlDataAdapter(string sql, SqlConnection connection)
    {
        SelectCommand = new SqlCommand(sql, connection);
    }

    public SqlCommand SelectCommand { get; private set; }

    public int Fill(DataSet dataSet, string table)
    {
        using (var connection = SqlConnection.Connect())
        {
            SelectCommand.Command.Connection = connection;
            int rows = new NpgsqlDataAdapter(SelectCommand.Command).Fill(dataSet, table);
            // PostgreSQL folds names to lower case; SQL Server keeps them as the query spells them.
            foreach (DataColumn column in dataSet.Tables[table].Columns)
            {
                Match spelled = Regex.Match(SelectCommand.Sql, @"\b" + Regex.Escape(column.ColumnName) + @"\b", RegexOptions.IgnoreCase);
                if (spelled.Success)
                    column.ColumnName = spelled.Value;
            }
            return rows;
        }
    }
}
