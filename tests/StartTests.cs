/*
 * Runs Start.dll as its own process on a new settings file and feeds it commands on standard
 * input. It checks that the process exits with code 0 after printing the banner ad, the menu and
 * the help.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

public class StartTests {

	[Fact]
	public async Task TheStartShowsTheMenuAndExitEndsIt () {
		var info = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "Start.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		info.Environment ["PLAYERPREFS_FILE"] = Path.GetTempFileName ();
		using Process game = Process.Start (info);
		// Output is read from the start so that the process never blocks on a full output pipe.
		Task<string> output = game.StandardOutput.ReadToEndAsync ();
		// The input stays open: only press Exit can end the game here.
		game.StandardInput.Write ("wait 2\npress Exit\n");
		game.StandardInput.Flush ();

		using var limit = new CancellationTokenSource (60000);
		// The process must end within 60 seconds; otherwise WaitForExitAsync is cancelled and the
		// test fails.
		await game.WaitForExitAsync (limit.Token);
		Assert.Equal (0, game.ExitCode);
		string printed = await output;
		Assert.Contains ("Ad: Banner defaultBanner", printed);
		Assert.Contains ("Menu: Play  Options  Racing", printed);
		Assert.Contains ("VR help:", printed);
	}
}
