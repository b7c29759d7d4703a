// Stand-in for Creatio's Terrasoft.Core.
using System;
using System.Collections.Generic;
using System.Data;
using Terrasoft.Core.DB;
using Terrasoft.Core.DI;
using Terrasoft.Core.Process;

namespace Terrasoft.Core
{
	public interface IExecutor
	{
		void Execute(UserConnection userConnection);
	}

	public class UserConnection
	{
		public DataSet Database = new DataSet();

		public ProcessSchemaManager ProcessSchemaManager = (ProcessSchemaManager)CoreApiContainer.Resolve(typeof(ProcessSchemaManager));

		public DBExecutor EnsureDBConnection()
		{
			return new DBExecutor { Database = Database };
		}
	}
}

namespace Terrasoft.Core.DB
{
	public class DBExecutor : IDisposable
	{
		public DataSet Database;

		public void Dispose()
		{
		}
	}

	public class Select
	{
		private string _columnName;
		private string _tableName;

		public Select(UserConnection userConnection)
		{
		}

		public Select Column(string columnName)
		{
			_columnName = columnName;
			return this;
		}

		public Select From(string tableName)
		{
			_tableName = tableName;
			return this;
		}

		public IDataReader ExecuteReader(DBExecutor dbExecutor)
		{
			return new DataView(dbExecutor.Database.Tables[_tableName]).ToTable(false, _columnName).CreateDataReader();
		}
	}
}

namespace Terrasoft.Core.Process
{
	public class ProcessSchema
	{
		public Guid UId;
		public string Name;
	}

	public class ProcessSchemaManager : List<ProcessSchema>
	{
		public ProcessSchema FindInstanceByUId(Guid uId)
		{
			return Find(processSchema => processSchema.UId == uId);
		}
	}

	public class ProcessManagerCompositeSynchronizer
	{
		public void SaveData(ProcessSchema processSchema)
		{
			Console.WriteLine("Saved " + processSchema.Name);
		}
	}
}
