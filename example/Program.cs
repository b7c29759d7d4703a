using System;
using Terrasoft.Core;
using Terrasoft.Core.Process;

public static class Program
{
	public static void Main()
	{
		var userConnection = new UserConnection();
		var processTable = userConnection.Database.Tables.Add("VwProcessLib");
		processTable.Columns.Add("UId", typeof(Guid));
		foreach (var processName in new[] { "LeadFollowUp", "InvoiceReminder" })
		{
			var processSchema = new ProcessSchema { UId = Guid.NewGuid(), Name = processName };
			userConnection.ProcessSchemaManager.Add(processSchema);
			processTable.Rows.Add(processSchema.UId);
		}
		processTable.Rows.Add(Guid.NewGuid());
		new UpdateScenarioStartTimerMisfireSet.UpdateScenarioStartTimerMisfireSet().Execute(userConnection);
	}
}
