/*
 * Re-saves each process schema listed in VwProcessLib through a process manager synchronizer that
 * is reached only by reflection. Execute finds the Terrasoft.Core.DI assembly among the core
 * assembly's references and resolves the synchronizer from its container. It then takes UIds from
 * GetProcessUIds and passes each schema found to the synchronizer's SaveData.
 */
using Terrasoft.Core;
using Terrasoft.Core.DB;
using Terrasoft.Core.Process;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace UpdateScenarioStartTimerMisfireSet
{

	public class UpdateScenarioStartTimerMisfireSet: IExecutor
	{

		public void Execute(UserConnection userConnection)
		{
			/* Load assembly and type */
			var coreAssembly = typeof(Terrasoft.Core.UserConnection).Assembly;
			var coreReferencedAssemblies = coreAssembly.GetReferencedAssemblies();

			// First throws if neither the referenced assembly nor a public static, non-generic
			// Resolve method matches; among several matches the first listed wins.
			var resolveMethod = Assembly.Load(coreReferencedAssemblies.First(refAssembly => refAssembly.Name == "Terrasoft.Core.DI"))
				.GetType("Terrasoft.Core.DI.CoreApiContainer").GetMethods(BindingFlags.Public | BindingFlags.Static)
				.First(m => m.Name.Equals("Resolve", StringComparison.OrdinalIgnoreCase) && !m.IsGenericMethod);

			Type processManagerCompositeSynchronizerType = coreAssembly.GetType("Terrasoft.Core.Process.ProcessManagerCompositeSynchronizer");
			object synchronizer = resolveMethod.Invoke(null, new[] { processManagerCompositeSynchronizerType });

			MethodInfo SaveDataMethodInfo = processManagerCompositeSynchronizerType.GetMethod("SaveData",
				BindingFlags.Public | BindingFlags.Instance);

			/* Update processes */
			var schemaManager = userConnection.ProcessSchemaManager;
			foreach (var processUId in GetProcessUIds(userConnection))
			{
				var processSchema = schemaManager.FindInstanceByUId(processUId);
				// UIds whose schema cannot be found are skipped silently.
				if (processSchema != null)
				{
					SaveDataMethodInfo.Invoke(synchronizer, new[] { processSchema });
				}
			}
		}

		private IEnumerable<Guid> GetProcessUIds (UserConnection userConnection)
		{
			var select = new Select(userConnection)
				.Column("UId").From("VwProcessLib");
			List<Guid> processIds = new List<Guid>();

			using (DBExecutor dbExecutor = userConnection.EnsureDBConnection())
			{
				using (IDataReader dataReader = select.ExecuteReader(dbExecutor))
				{
					while (dataReader.Read())
					{
						string id = dataReader.GetValue(dataReader.GetOrdinal("UId")).ToString();
						// A value that does not parse as a Guid throws FormatException and ends
						// the whole run.
						processIds.Add(new Guid(id));
					}
				}
			}
			// The list is filled before the reader and connection are disposed.
			return processIds;
		}
	}
}
