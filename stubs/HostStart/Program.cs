// STAND-IN for the host client's part in starting a child program, and no more: it reads a launch JSON file,
// encrypts it with the child part's own EnString (found in the part's exe or a part it references, not copied) and its key, and starts
// the exe as `<marker> <encrypted> [extra args]`. The host client itself is in no part of this suite.
//   mono HostStart.exe <part exe> <marker> <launch json file> <key> [--urlencode] [--class Name|Namespace.Name] [extra args...]
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace HostStart
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: HostStart <part exe> <marker> <launch json file> <key> [--urlencode] [--class Name|Namespace.Name] [extra args...]");
                return 2;
            }
            string exe = Path.GetFullPath(args[0]);
            var rest = args.Skip(4).ToList();
            bool urlEncode = rest.Remove("--urlencode");
            string className = "TorvoNo";
            int at = rest.IndexOf("--class");
            if (at >= 0) { className = rest[at + 1]; rest.RemoveRange(at, 2); }

            string json = File.ReadAllText(args[2]);
            if (urlEncode) json = Uri.EscapeDataString(json);
            string encrypted = Encrypt(exe, className, json, args[3]);

            var start = new ProcessStartInfo(Type.GetType("Mono.Runtime") != null ? "mono" : exe) { UseShellExecute = false };
            start.Arguments = (start.FileName == "mono" ? Quote(exe) + " " : "") + Quote(args[1]) + " " + Quote(encrypted)
                + string.Concat(rest.Select(a => " " + Quote(a)));
            using (var child = Process.Start(start))
            {
                child.WaitForExit();
                return child.ExitCode;
            }
        }

        /// <summary>Calls the part's own EnString(text, key, ...) with the defaults of its further parameters.</summary>
        private static string Encrypt(string exe, string className, string text, string key)
        {
            var assembly = Assembly.LoadFrom(exe);
            var assemblies = new[] { assembly }.Concat(assembly.GetReferencedAssemblies().Select(LoadBeside(exe)).Where(a => a != null));
            var method = assemblies.SelectMany(a => a.GetTypes()).Where(t => t.Name == className || t.FullName == className)
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                .First(m => m.Name == "EnString" && m.GetParameters().Length >= 2
                    && m.GetParameters().Skip(2).All(p => p.HasDefaultValue));
            var values = method.GetParameters().Select(p => p.HasDefaultValue ? p.DefaultValue : null).ToArray();
            values[0] = text;
            values[1] = key;
            return (string)method.Invoke(null, values);
        }

        /// <summary>Loads a referenced assembly that stands beside the exe (another part the child uses by reference).</summary>
        private static Func<AssemblyName, Assembly> LoadBeside(string exe) => name =>
        {
            string dir = Path.GetDirectoryName(exe);
            string path = new[] { ".dll", ".exe" }.Select(x => Path.Combine(dir, name.Name + x)).FirstOrDefault(File.Exists);
            return path == null ? null : Assembly.LoadFrom(path);
        };

        private static string Quote(string arg) => "\"" + arg.Replace("\"", "\\\"") + "\"";
    }
}
