/*
 * Tests configuration saving, loading and the IoC setup: a round trip through a UTF-16 file, a
 * backup of any file being overwritten, and the named objects of IOC.xml. It also tests the
 * interceptor that logs a failure and returns the default of the method's return type. Each test
 * gets its own temporary folder, made in the constructor and deleted with its contents in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using AopAlliance.Intercept;
using Ixbetix.CruiseControlNet.DomainLayer.ConfigurationModule;
using Ixbetix.CruiseControlNet.DomainLayer.SerializerModule;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
using Ixbetix.CruiseControlNet.FacadeInterface.SerializerModule;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.Interceptor;
using Ixbetix.CruiseControlNet.Infrastructure.Ioc;
using Spring.Context;
using Spring.Context.Support;
using Xunit;

namespace Ixbetix.CruiseControlNet.Tests
{
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance keeps the folders apart, since xUnit builds a fresh instance for
        /// every test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public ConfigurationTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SaveWritesUtf16ThatLoadsBackToTheSameConfiguration()
        {
            var serializer = new Serializer<CruiseControl>();
            var configuration = new Configuration(serializer);
            CruiseControl original = configuration.Load(Fixture.Data("FullConfiguration"));
            string path = Path.Combine(folder, "ccnet.config");

            configuration.Save(path, original);

            // FF FE is the little-endian UTF-16 byte order mark, so the file must be written as
            // UTF-16 with a BOM.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(path).Take(2));
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-16\"?>", File.ReadAllText(path, Encoding.Unicode));
            CruiseControl reloaded = configuration.Load(path);
            // Comparing serialized text checks the whole object graph without needing equality on
            // the domain types.
            Assert.Equal(serializer.Serialize(original), serializer.Serialize(reloaded));
            // The defaults are omitted on save, so a reload must start from them.
            Assert.Equal(600, ((MSBuild)reloaded.Projects[0].Tasks[0]).Timeout);
        }

        [Fact]
        public void SavingOverAnExistingFileFirstCopiesItToATimestampedBackupBesideIt()
        {
            var configuration = new Configuration(new Serializer<CruiseControl>());
            string path = Path.Combine(folder, "ccnet.config");
            File.WriteAllText(path, "previous");

            configuration.Save(path, new CruiseControl());

            string backup = Directory.GetFiles(folder, "*.bak").Single();
            // The expected name is 14 digits followed by the saved file's name with its extension
            // replaced by .bak. Single also proves that exactly one backup was made.
            Assert.Matches(@"^\d{14}ccnet\.bak$", Path.GetFileName(backup));
            Assert.Equal("previous", File.ReadAllText(backup));
        }

        [Fact]
        public void TheContextOfIocXmlHoldsTheConfigurationAndTheTwelveRepositories()
        {
            IApplicationContext context = IOC.GetInstance().ApplicationContext;
            var expected = new[]
            {
                Tuple.Create("Configuration", typeof(IConfiguration)),
                Tuple.Create("ProjectRepository", typeof(IProjectRepository)),
                Tuple.Create("SecurityUserRepository", typeof(ISecurityUserRepository)),
                Tuple.Create("PermissionRepository", typeof(IPermissionRepository)),
                Tuple.Create("PublisherRepository", typeof(IPublisherRepository)),
                Tuple.Create("TaskRepository", typeof(ITaskRepository)),
                Tuple.Create("SubjectRepository", typeof(ISubjectRepository)),
                Tuple.Create("AssemblyRepository", typeof(IAssemblyRepository)),
                Tuple.Create("EmailGroupRepository", typeof(IEmailGroupRepository)),
                Tuple.Create("EmailUserRepository", typeof(IEmailUserRepository)),
                Tuple.Create("TriggerRepository", typeof(ITriggerRepository)),
                Tuple.Create("XslFileRepository", typeof(IXslFileRepository)),
                Tuple.Create("SourceControlRepository", typeof(ISourceControlRepository)),
            };
            foreach (var named in expected)
            {
                // Each name must resolve to an object that implements the expected interface,
                // whatever class or proxy the context returns.
                object instance = context[named.Item1];
                Assert.IsAssignableFrom(named.Item2, instance);
            }
        }

        [Fact]
        public void AFailureInAnInterceptedMethodIsLoggedThenSwallowed()
        {
            // As Program.Main does: log4net reads the program's config file.
            log4net.Config.XmlConfigurator.Configure();
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log-file.log");
            // Recording the length first means only the text this test appends is read, even if
            // the log already holds entries from earlier runs.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            IApplicationContext context = new XmlApplicationContext(new[] { "IOC.xml", Fixture.Data("ObjectsWithoutMessageBox") });
            var configuration = (IConfiguration)context["Configuration"];

            // Both calls fail on bad XML, yet the interceptors turn the failures into null results
            // instead of exceptions.
            Assert.Null(configuration.Load(Fixture.Data("MalformedConfiguration")));
            Assert.Null(((ISerializer<CruiseControl>)context["Serializer"]).DeSerialize("<cruisecontrol>"));

            // Shutdown flushes and closes the appenders, so the file holds every entry before it
            // is read.
            log4net.LogManager.Shutdown();
            string written;
            using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(before, SeekOrigin.Begin);
                written = new StreamReader(stream).ReadToEnd();
            }
            // Splitting on the marker gives one part more than the number of markers, so two
            // logged failures give three parts. For example, "a[IxbetixStart]b[IxbetixStart]c"
            // splits into three.
            Assert.Equal(2, written.Split(new[] { "[IxbetixStart]" }, StringSplitOptions.None).Length - 1);
            // The failed Load is expected to be logged under DeSerializeFile.
            Assert.Contains("Method-[DeSerializeFile]", written);
            Assert.Contains("Method-[DeSerialize]", written);
            Assert.Contains("[IxbetixEnd]", written);
        }

        /// <summary>
        /// A byte-based enum whose zero value is None, used to check that the default follows the
        /// declared return type.
        /// </summary>
        private enum Small : byte { None, One }

        /// <summary>
        /// Makes a call that always fails: Method takes the delegate's MethodInfo so the
        /// interceptor sees its return type, and Proceed throws.
        /// </summary>
        private class FailingInvocation : IMethodInvocation
        {
            public FailingInvocation(Delegate method)
            {
                Method = method.Method;
            }

            public MethodInfo Method { get; private set; }

            public object Proceed()
            {
                throw new InvalidOperationException();
            }
        }

        [Fact]
        public void TheSwallowedFailureOfAMethodReturningAValueGivesTheZeroOfItsType()
        {
            var interceptor = new NotThrowExceptionInterceptor();

            // Assert.Equal compares boxed values here, so the result must have the exact type. A
            // zero int would not equal (sbyte)0, and the failed Guid.NewGuid call must give
            // Guid.Empty.
            Assert.Equal(Guid.Empty, interceptor.Invoke(new FailingInvocation((Func<Guid>)Guid.NewGuid)));
            Assert.Equal(Small.None, interceptor.Invoke(new FailingInvocation((Func<Small>)(() => Small.One))));
            Assert.Equal((sbyte)0, interceptor.Invoke(new FailingInvocation((Func<sbyte>)(() => 1))));
        }
    }
}
