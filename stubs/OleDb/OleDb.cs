// Stand-in for System.Data.OleDb, whose OLE DB provider and Access engine Mono lacks: the members
// that the tree's pages call, handing on to SQLite through Mono.Data.Sqlite, which takes their ?
// placeholders as they are. Compiled from source into the tree project, its types win over
// System.Data's own (warning CS0436).
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal SqliteConnection Connection;

		public OleDbConnection( string connectionString )
		{
			Connection = new SqliteConnection( connectionString );
		}

		public void Open()
		{
			Connection.Open();
		}

		public void Close()
		{
			Connection.Close();
		}
	}

	public class OleDbCommand
	{
		private SqliteCommand command;

		public OleDbCommand( string sql, OleDbConnection conn )
		{
			command = new SqliteCommand( sql, conn.Connection );
			Parameters = new OleDbParameterCollection( command );
		}

		public OleDbParameterCollection Parameters { get; private set; }

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader( command.ExecuteReader() );
		}
	}

	public class OleDbParameterCollection
	{
		private SqliteCommand command;

		internal OleDbParameterCollection( SqliteCommand command )
		{
			this.command = command;
		}

		// OLE DB binds parameters by position: each is added unnamed, as SQLite would keep only
		// the last of several named "?"
		public void AddWithValue( string parameterName, object value )
		{
			command.Parameters.Add( new SqliteParameter { Value = value } );
		}
	}

	public class OleDbDataReader
	{
		private IDataReader reader;

		internal OleDbDataReader( IDataReader reader )
		{
			this.reader = reader;
		}

		public object this[string name]
		{
			get { return reader[name]; }
		}

		public bool Read()
		{
			return reader.Read();
		}

		public void Close()
		{
			reader.Close();
		}
	}

	public class OleDbDataAdapter
	{
		private SqliteDataAdapter adapter;

		public OleDbDataAdapter( string sql, OleDbConnection conn )
		{
			adapter = new SqliteDataAdapter( sql, conn.Connection );
		}

		public int Fill( DataSet dataSet, string srcTable )
		{
			return adapter.Fill( dataSet, srcTable );
		}
	}
}
