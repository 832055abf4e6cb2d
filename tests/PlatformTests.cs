using Xunit;

namespace Tests
{
	// Jobs 1 (the expansion-file step), 2 and 36 of shared/JOBS.md, from the start, on the stand-ins.
	public class PlatformTests
	{
		[Fact]
		public void On_android_with_no_expansion_storage_the_boot_goes_on_to_the_start_menu()
		{
			string output = HostRun.Run(new[] { "--platform", "android" }, HostRun.NewSave(), "wait 10", "show", "tap ErrorReporter");
			Assert.Contains("[log] error", output);
			Assert.StartsWith("scene: StartMenu", HostRun.Shows(output)[0]);
			Assert.DoesNotContain("no such object", output);
		}
	}
}
