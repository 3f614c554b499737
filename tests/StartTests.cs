using System;
using System.IO;
using Xunit;

public class StartTests {
	[Fact]
	public void StartRunsTheTankAndPrintsItsCounts () {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Program.Main();
		Console.SetOut(console);
		string[] lines = output.ToString().Trim().Split('\n');
		Assert.Equal(21, lines.Length);
		Assert.StartsWith("0 s  Triops 3  FoodSearcher 3  Male 3  Golden 3  Tadpole 1  SmallFood 12  Egg 1", lines[0]);
		Assert.StartsWith("400 s", lines[20]);
		Assert.NotEqual(lines[0].Substring(5), lines[20].Substring(7));
	}
}
