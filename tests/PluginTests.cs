/*
 * Tests plugin discovery: PluginLoader scans a folder's assemblies for classes implementing an
 * interface and logs to the console, and the controller's LoadPlugins registers exactly one found
 * plugin or throws. Each test captures the console through LoadLogging to check the messages.
 */
using System;
using System.IO;
using System.Linq;
using Infrastructure;
using Microsoft.Practices.Prism.Regions;
using Model;
using Unity;
using ViewsAndViewModels;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Nothing implements this, so loading it must fail with the not-found message.
    /// </summary>
    public interface INoSuchPlugin
    {
    }

    public interface ITwinPlugin
    {
    }

    /// <summary>
    /// FirstTwin reaches ITwinPlugin through this abstract base and SecondTwin directly, giving two
    /// concrete implementers.
    /// </summary>
    public abstract class TwinBase : ITwinPlugin
    {
    }

    public class FirstTwin : TwinBase
    {
    }

    public class SecondTwin : ITwinPlugin
    {
    }

    /// <summary>
    /// One class, so the tests that read the console do not run at once.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// Redirects Console.Out to a buffer while load runs and returns what was written; the
        /// finally restores the console even when load throws, which the missing-folder check
        /// needs.
        /// </summary>
        private static string LoadLogging(Action load)
        {
            TextWriter console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                load();
            }
            finally
            {
                Console.SetOut(console);
            }
            return log.ToString();
        }

        [Fact]
        public void FindsTheOnePasswordGeneratorBesideTheProgram()
        {
            var plugins = new IPasswordGenerator[0];
            // Scanning the test's own output folder must find only the PasswordGenerator.
            string log = LoadLogging(() => plugins = new PluginLoader()
                .LoadPlugin<IPasswordGenerator>(AppDomain.CurrentDomain.BaseDirectory, new BareBonesLoggerAdapter()).ToArray());

            var plugin = Assert.Single(plugins);
            Assert.IsType<PasswordGenerator>(plugin);
            Assert.Equal(6, plugin.GeneratePassword(new PasswordGenerationInfo { Length = 6, UseLeftHand = true }).Length);
            Assert.Contains("1 plugins found", log);
        }

        [Fact]
        public void SkipsAFileThatIsNoLibraryAndRethrowsForAMissingFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            // One file that is not an assembly and one real copy of the model assembly: the first
            // must be logged and skipped, the second still found.
            File.WriteAllText(Path.Combine(folder, "NotALibrary.dll"), "text");
            File.Copy(typeof(PasswordGenerator).Assembly.Location, Path.Combine(folder, "Model.dll"));

            int found = 0;
            string log = LoadLogging(() => found = new PluginLoader()
                .LoadPlugin<IPasswordGenerator>(folder, new BareBonesLoggerAdapter()).Count());
            // Count has already run the whole scan, so the folder can go; its absence is what the
            // second call below tests.
            Directory.Delete(folder, true);

            Assert.Equal(1, found);
            Assert.Contains("Unable to load assembly  " + Path.Combine(folder, "NotALibrary.dll"), log);
            // Nothing is enumerated here, so the exception comes from LoadPlugin itself, after it
            // logs the failure.
            log = LoadLogging(() => Assert.Throws<DirectoryNotFoundException>(() =>
                new PluginLoader().LoadPlugin<IPasswordGenerator>(folder, new BareBonesLoggerAdapter())));
            Assert.Contains("LoadPlugin:  ", log);
        }

        [Fact]
        public void TheModuleRegistersExactlyOnePlugin()
        {
            var container = new UnityContainer();
            var module = new TestModule(container);
            LoadLogging(() => module.Load<IPasswordGenerator>());
            Assert.IsType<PasswordGenerator>(container.Resolve<IPasswordGenerator>());
            // Two resolves return one instance, so the plugin is registered as a single shared
            // object.
            Assert.Same(container.Resolve<IPasswordGenerator>(), container.Resolve<IPasswordGenerator>());

            LoadLogging(() =>
            {
                Assert.Equal("Unable to locate plugin",
                    Assert.Throws<ApplicationException>(() => module.Load<INoSuchPlugin>()).Message);
                Assert.Equal("Multiple plugins found, resolution needed",
                    Assert.Throws<ApplicationException>(() => module.Load<ITwinPlugin>()).Message);
            });
        }

        /// <summary>
        /// Subclasses the controller only to reach its protected LoadPlugins.
        /// </summary>
        private class TestModule : MainViewsController
        {
            public TestModule(IUnityContainer container)
                : base(container, new RegionManager(), new BareBonesLoggerAdapter())
            {
            }

            public void Load<T>() where T : class
            {
                LoadPlugins<T>();
            }
        }
    }
}
