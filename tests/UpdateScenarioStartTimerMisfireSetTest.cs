using System;
using System.IO;
using Xunit;

public class UpdateScenarioStartTimerMisfireSetTest
{
	[Fact]
	public void SavesEachProcessWithSchemaAndSkipsDeletedOne()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Main();
		Assert.Equal("Saved LeadFollowUp\nSaved InvoiceReminder\n", output.ToString());
	}
}
