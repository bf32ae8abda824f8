/*
 * Compiles small assemblies at run time with embedded resource files and reads them through
 * ResourceStack. Each test uses a new folder and assembly name, so each run loads a fresh
 * assembly. The first test reads a string and an image from the base table, and the second pushes
 * a brand whose string table comes before the base one.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Resources;
using Microsoft.CSharp;
using Xunit;
using Calbelia.Resources;

namespace Calbelia.Tests
{
    public class ResourceStackTests
    {
        /// <summary>
        /// Builds an assembly named <paramref name="name"/> embedding the given files under their file names.
        /// </summary>
        private static Assembly BuildAssembly(string dir, string name, params string[] resources)
        {
            CompilerParameters parameters = new CompilerParameters();
            parameters.OutputAssembly = Path.Combine(dir, name + ".dll");
            parameters.EmbeddedResources.AddRange(resources);
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, "class Sample {}");
            Assert.Empty(results.Errors);
            return Assembly.LoadFrom(parameters.OutputAssembly);
        }

        private static string WriteStrings(string path, string key, string value)
        {
            using (ResourceWriter writer = new ResourceWriter(path))
            {
                writer.AddResource(key, value);
            }
            return path;
        }

        [Fact]
        public void ReadsAStringAndAnImageOfAnAssembly()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            string name = "Sample" + Guid.NewGuid().ToString("N");
            // The image is embedded as name.Icons.dot.png, which BaseTable.GetImage finds as
            // Icons.dot.png.
            string image = Path.Combine(dir, name + ".Icons.dot.png");
            using (Bitmap bitmap = new Bitmap(3, 2))
            {
                bitmap.Save(image, ImageFormat.Png);
            }
            // The string table is embedded as name.Resources.resources, the base table; its key
            // PlugIns.Greeting is read as section PlugIns and key Greeting.
            Assembly assembly = BuildAssembly(dir, name, WriteStrings(Path.Combine(dir, name + ".Resources.resources"), "PlugIns.Greeting", "Hello"), image);

            using (ResourceStack stack = new ResourceStack(assembly, false))
            {
                Assert.Equal("Hello", stack.GetString("PlugIns", "Greeting"));
                Assert.Equal(new Size(3, 2), stack.BaseTable.GetImage("Icons.dot.png").Size);
                // A key that no table holds gives null rather than an exception.
                Assert.Null(stack.GetString("Missing"));
            }
        }

        [Fact]
        public void ABrandPushedOnTheStackHidesTheBaseString()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            string name = "Sample" + Guid.NewGuid().ToString("N");
            Assembly assembly = BuildAssembly(dir, name,
                WriteStrings(Path.Combine(dir, name + ".Resources.resources"), "Title", "Base"),
                WriteStrings(Path.Combine(dir, name + ".Acme.Resources.resources"), "Title", "Acme"));

            using (ResourceStack stack = new ResourceStack(assembly, true))
            {
                // After the push, GetString finds the brand's Title first, while BaseTable still
                // gives the base value.
                stack.Push("Acme");
                Assert.Equal("Acme", stack.GetString("Title"));
                Assert.Equal("Base", stack.BaseTable.GetString("Title"));
            }
        }
    }
}
