// Stand-in for Windows' sc.exe, run by the script sc.exe beside it, for the commands the custom
// actions give: "config <name> start= auto" and "failure <name> reset= <n> actions= <list>".
// As on Windows, a service is the registry key SYSTEM\CurrentControlSet\Services\<name> (HKLM,
// 64-bit view): Start is its start type, and FailureActions (binary) its reset period in seconds
// and actions, laid out as SERVICE_FAILURE_ACTIONS: reset period, reboot message, command, action
// count, actions pointer (each a DWORD, the last three 0 and the count), then a type and a delay
// in milliseconds for each action (none 0, restart 1, reboot 2, run 3).
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

public static class ServiceControl
{
    private const int ERROR_INVALID_COMMAND_LINE = 1639;
    private const int ERROR_SERVICE_DOES_NOT_EXIST = 1060;
    private const int SERVICE_AUTO_START = 2;

    private static readonly Dictionary<string, int> ActionTypes = new Dictionary<string, int>()
    {
        { "", 0 }, { "restart", 1 }, { "reboot", 2 }, { "run", 3 }
    };

    public static int Main(string[] args)
    {
        if (args.Length < 2 || (args[0] != "config" && args[0] != "failure"))
            return Usage();

        // As on Windows, an option is written "name= value": the name ends with "=" and the value
        // is the next argument, so "name=value" is refused.
        var options = new Dictionary<string, string>();
        for (int i = 2; i < args.Length; i += 2)
        {
            if (args[i].Length < 2 || !args[i].EndsWith("=") || i + 1 == args.Length)
                return Usage();
            options[args[i].Substring(0, args[i].Length - 1)] = args[i + 1];
        }

        using (RegistryKey service = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + args[1], true))
        {
            if (service == null)
            {
                Console.WriteLine("[SC] OpenService FAILED " + ERROR_SERVICE_DOES_NOT_EXIST + ":\n\nThe specified service does not exist as an installed service.\n");
                return ERROR_SERVICE_DOES_NOT_EXIST;
            }

            if (args[0] == "config")
            {
                string start;
                if (!options.TryGetValue("start", out start) || start != "auto")
                    return Usage();
                service.SetValue("Start", SERVICE_AUTO_START, RegistryValueKind.DWord);
                Console.WriteLine("[SC] ChangeServiceConfig SUCCESS");
                return 0;
            }

            string reset, actions;
            uint resetPeriod;
            if (!options.TryGetValue("reset", out reset) || !uint.TryParse(reset, out resetPeriod) || !options.TryGetValue("actions", out actions))
                return Usage();

            string[] parts = actions.Split('/');
            if (parts.Length % 2 != 0)
                return Usage();
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(resetPeriod);
            writer.Write(0u);
            writer.Write(0u);
            writer.Write((uint)(parts.Length / 2));
            writer.Write(0u);
            for (int i = 0; i < parts.Length; i += 2)
            {
                int type;
                uint delay;
                if (!ActionTypes.TryGetValue(parts[i], out type) || !uint.TryParse(parts[i + 1], out delay))
                    return Usage();
                writer.Write((uint)type);
                writer.Write(delay);
            }
            service.SetValue("FailureActions", stream.ToArray(), RegistryValueKind.Binary);
            Console.WriteLine("[SC] ChangeServiceConfig2 SUCCESS");
            return 0;
        }
    }

    private static int Usage()
    {
        Console.WriteLine("Usage: sc config <service> start= auto | sc failure <service> reset= <seconds> actions= <type>/<delay>[/...]");
        return ERROR_INVALID_COMMAND_LINE;
    }
}
