/*
 * Each test runs the built host under mono with the given lines on standard input and returns
 * everything it printed, so the assertions check the rendered HTML, the menu line and the listings
 * after each command.
 */
using System;
using System.Diagnostics;
using Xunit;

// Each test types lines into the built start under mono and reads what it prints
public class HolidayLookupTests
{
	private static string Run(string input)
	{
		string exe = AppDomain.CurrentDomain.BaseDirectory + "/../../../../src/LookupAppletMaintenance/bin/HolidayLookupHost.exe";
		Process process = Process.Start(new ProcessStartInfo("mono", exe) { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false });
		process.StandardInput.Write(input);
		// Closing input makes the host's ReadLine return null, which ends its loop so that
		// ReadToEnd can finish.
		process.StandardInput.Close();
		return process.StandardOutput.ReadToEnd();
	}

	[Fact]
	public void Screen()
	{
		string output = Run("");
		foreach (string id in "NavigationBar1 SearchRange1 SearchRange2 SearchGridLayout1 Grid1".Split(' '))
			Assert.Contains("<span id=\"ctl00_" + id + "\"></span>", output);
		Assert.Contains("page: Holiday (Welririx.Resources.Holiday)", output);
	}

	[Fact]
	public void Add()
	{
		string output = Run("add 2026-12-25 Xmas\nadd 2026-01-01 New Year\nadd 2026-12-25 Boxing\nadd 2026-13-40 Bad\n");
		// Dates are listed in key order, so New Year comes first, and the duplicate date only
		// gives a message while Xmas stays.
		Assert.Contains("message: A holiday already exists on this date.\n2026-01-01  New Year\n2026-12-25  Xmas\n", output);
		Assert.Contains("error 1004: System.FormatException", output);
	}

	[Fact]
	public void Update()
	{
		string output = Run("add 2026-12-25 Xmas\nupdate 2026-12-25 Christmas\nupdate 2026-07-04 None\n");
		// The listing after updating a date with no holiday directly follows the previous listing,
		// so that command printed no error or message and added nothing.
		Assert.EndsWith("\n2026-12-25  Christmas\n2026-12-25  Christmas\n", output);
	}

	[Fact]
	public void Delete()
	{
		string output = Run("add 2026-12-25 Xmas\nadd 2026-01-01 New Year\ndelete 2026-01-01\n");
		Assert.EndsWith("\n2026-12-25  Xmas\n2026-12-25  Xmas\n", output);
	}
}
