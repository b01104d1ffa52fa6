/*
 * Checks FtdiVersion.GetInstalledVersionIfNewer against a temporary System32 tree whose driver
 * store holds ftdibus.sys files with chosen version resources. The package beside it always
 * carries 2.12.28.0. The cases expect null when nothing is installed or when the installed version
 * is older than the package. Otherwise they expect the highest installed version, found under
 * DriverStore\FileRepository or DRVSTORE.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Xunit;

// Tests change the working directory and share one display, so none runs in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InstFtdi2.Tests
{
    public class FtdiVersionTests
    {
        // Writes dir/ftdibus.sys whose version resource holds the given file version.
        internal static void MakeFtdiSys(string dir, string version)
        {
            Directory.CreateDirectory(dir);
            // The file version attribute is set before DefineVersionInfoResource and Save, so the
            // saved version resource reports the given string.
            AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("ftdibus"), AssemblyBuilderAccess.Save, dir);
            builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { version }));
            // Naming the module file ftdibus.sys makes Save write the image under that name in
            // dir.
            builder.DefineDynamicModule("ftdibus", "ftdibus.sys");
            builder.DefineVersionInfoResource();
            builder.Save("ftdibus.sys");
        }

        [Theory]
        [InlineData("DriverStore\\FileRepository", "", null)]
        [InlineData("DriverStore\\FileRepository", "2.12.27.9", null)]
        [InlineData("DriverStore\\FileRepository", "2.12.28.0", "2.12.28.0")]
        // Both orders, so that neither the first nor the last package found wins by its place.
        [InlineData("DriverStore\\FileRepository", "2.10.0.0 2.14.0.0", "2.14.0.0")]
        [InlineData("DriverStore\\FileRepository", "2.14.0.0 2.10.0.0", "2.14.0.0")]
        [InlineData("DRVSTORE", "2.12.28.0", "2.12.28.0")]
        public void ReturnsInstalledVersionUnlessThePackageIsNewer(string store, string installed, string expected)
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string system32 = Path.Combine(root, "System32");
            string workingDirectory = Environment.CurrentDirectory;
            Directory.CreateDirectory(system32);
            int i = 0;
            // Each space-separated version gets its own folder, ftdibus.inf_amd64_0, _1 and so on;
            // an empty string installs nothing.
            foreach (string version in installed.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                MakeFtdiSys(Path.Combine(system32, store, "ftdibus.inf_amd64_" + i++, "amd64"), version);
            }
            MakeFtdiSys(Path.Combine(root, "package", "amd64"), "2.12.28.0");
            try
            {
                // The store folders sit under System32, which is made the current directory for
                // the lookup.
                Environment.CurrentDirectory = system32;
                // The ?. turns a null result into a null FileVersion, so cases expecting null
                // compare directly.
                Assert.Equal(expected, FtdiVersion.GetInstalledVersionIfNewer(Path.Combine(root, "package"))?.FileVersion);
            }
            finally
            {
                // The directory is restored before deleting root, so no later test runs from a
                // removed directory.
                Environment.CurrentDirectory = workingDirectory;
                Directory.Delete(root, true);
            }
        }
    }
}
