/*
 * Starts a Python script as a child process for each test and blocks until its first output line
 * reports it ready, so a test only proceeds once the modules answer. The script is found by
 * walking up from the test binary's folder. Dispose kills the process and waits for it to exit.
 */
using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Runs the module stand-in (stubs/wise-device) with its own modules.json, or the config file
/// given, fresh for each test.
/// </summary>
sealed class Modules : IDisposable
{
    public const string Tank = "127.0.0.2", Pump = "127.0.0.3", Spare = "127.0.0.4";
    public const string TankPassword = "tank-pw", PumpPassword = "pump-pw", SparePassword = "spare-pw";
    public static readonly string Root = FindRoot();
    readonly Process process;

    public Modules(string config = "")
    {
        // The config path follows the script path after one space; the default empty string adds
        // nothing but that space.
        process = Process.Start(new ProcessStartInfo("python3", Path.Combine(Root, "stubs", "wise-device", "wise_device.py") + " " + config)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        });
        // ReadLine blocks until the first line arrives; a stream that ends first gives null and
        // fails this check too.
        if (process.StandardOutput.ReadLine() != "modules ready")
            throw new InvalidOperationException("the module stand-in did not start");
    }

    static string FindRoot()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        // Each pass moves to the parent. TrimEnd drops a trailing separator first, since
        // GetDirectoryName of "/a/b/" would give "/a/b" again.
        while (!Directory.Exists(Path.Combine(dir, "stubs", "wise-device")))
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        return dir;
    }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
    }
}
