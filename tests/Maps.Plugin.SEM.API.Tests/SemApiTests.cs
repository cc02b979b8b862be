/*
 * xUnit tests for SemApi and its registration services. Each test reaches services through the
 * shared SemApi.Current. InjectDynamicHandlers swaps its state, tile set info and auto function
 * service in place. The other services keep registrations from earlier tests, so tests filter by a
 * fresh tile set Guid or use Contains rather than expecting exact lists. FakePlugin supplies the
 * plugin side. Tests raise its events and check what the services forward, and they check that a
 * repeated Id is refused by each register method.
 */
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services;
using Maps.Plugin.SEM.API.Types;
using Rendario.Applications.Perseus.Base.Types;
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;

// SemApi.Current is shared and InjectDynamicHandlers replaces its services: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Maps.Plugin.SEM.API.Tests
{
    public class SemApiTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own tile set id. That keeps
        /// lists filtered by it free of other tests' registrations.
        /// </summary>
        private readonly Guid tileSetId = Guid.NewGuid();
        /// <summary>
        /// Bound to another random tile set, so registering it shows that the filtered lists leave
        /// it out.
        /// </summary>
        private readonly FakePlugin otherTileSetPlugin = new FakePlugin(Guid.NewGuid());

        [Fact]
        public void CurrentIsOneApiWithAllServicesAndTakesTheHostsHandlers()
        {
            var api = SemApi.Current;
            Assert.Same(api, SemApi.Current);
            Assert.All(new object[]
            {
                api.ExternalActionService, api.ExternalAutoFunctionsService, api.State, api.ExternalTileSetValidationService,
                api.SemTileSetInfo, api.ExternalTileSetTemplateService, api.ExternalTimeEstimationService,
                api.ExternalDiskSpaceEstimationService, api.ExternalAcquisitionInfoService
            }, Assert.NotNull);
            // The plugin Guid is a fixed constant, compared as a value.
            Assert.Equal(new Guid("BB3B6396-7DBC-41DA-810A-32B583F4D214"), SemApi.SemPluginGuid);

            var state = new MicroscopeState();
            var info = new SemTileSetInfo();
            var autoFunctions = new ExternalAutoFunctionsService();
            // Injection changes what the existing Current returns rather than creating a new
            // SemApi, as the next four assertions check.
            SemApi.InjectDynamicHandlers(state, info, autoFunctions);

            Assert.Same(api, SemApi.Current);
            Assert.Same(state, api.State);
            Assert.Same(info, api.SemTileSetInfo);
            Assert.Same(autoFunctions, api.ExternalAutoFunctionsService);
        }

        [Fact]
        public void TileAcquisitionsForTheTileSetFillTheHostsImages()
        {
            var service = SemApi.Current.ExternalActionService;
            var plugin = new FakePlugin(tileSetId);
            service.RegisterExternalAcquisition(plugin);
            // Assert.Single below passes only if the filter by tile set left this plugin out.
            service.RegisterExternalAcquisition(otherTileSetPlugin);

            var acquisitions = service.GetExternalTileAcquisitions(tileSetId);
            var images = new List<ISemImage>();
            // Acquire fills the host-owned list, so the test reads the result from images rather
            // than from a return value.
            Assert.Single(acquisitions).Acquire(tileSetId, 2, 3, images, CancellationToken.None);

            Assert.Same(plugin, acquisitions[0]);
            var image = Assert.IsType<SemImage>(Assert.Single(images));
            // Traced from FakePlugin.Acquire: tile 2,3 gives "{tileSetId}_2_3.tif".
            Assert.Equal($"{tileSetId}_2_3.tif", image.FullFilePath);
            Assert.Equal(1, image.ChannelIndex);
        }

        [Fact]
        public void AcquisitionActionsAreGivenForTheirTileSet()
        {
            var service = SemApi.Current.ExternalActionService;
            var plugin = new FakePlugin(tileSetId);
            service.RegisterExternalAcquisitionActions(plugin);
            service.RegisterExternalAcquisitionActions(otherTileSetPlugin);

            Assert.Same(plugin, Assert.Single(service.GetExternalAcquisitionActions(tileSetId)));
        }

        [Fact]
        public void TileSetCopyHandlersAreListed()
        {
            var plugin = new FakePlugin(tileSetId);
            SemApi.Current.ExternalActionService.RegisterExternalTileSetCopyHandler(plugin);

            Assert.Contains(plugin, SemApi.Current.ExternalActionService.GetExternalTileSetCopyHandlers());
        }

        [Fact]
        public void AutoFunctionsReachTheHostsCommonActions()
        {
            // These locals are captured by the host lambdas, so the test can see what the plugin's
            // calls passed through.
            Position drivenTo = null;
            object[] acquiredWith = null;
            var actions = new CommonAutoFunctionActions(
                position => drivenTo = position,
                (center, resolution, reducedResolution, dwellTime) =>
                {
                    acquiredWith = new object[] { center, resolution, reducedResolution, dwellTime };
                    return "reduced-area-1.tif";
                });
            var hostService = new ExternalAutoFunctionsService();
            hostService.InjectCommonAutoFunctionActions(actions);
            // The actions reach auto functions only through a service that had them injected
            // before registration.
            SemApi.InjectDynamicHandlers(new MicroscopeState(), new SemTileSetInfo(), hostService);

            var autoFunction = new FakeAutoFunction(tileSetId);
            SemApi.Current.ExternalAutoFunctionsService.RegisterExternalAutoFunction(autoFunction);
            // This one has a random tile set, so it is registered but not returned for tileSetId.
            SemApi.Current.ExternalAutoFunctionsService.RegisterExternalAutoFunction(new FakeAutoFunction(Guid.NewGuid()));

            Assert.Same(autoFunction, Assert.Single(SemApi.Current.ExternalAutoFunctionsService.GetExternalAutoFunctions(tileSetId)));
            // Same proves registration handed over the injected object itself, not a copy.
            Assert.Same(actions, autoFunction.CommonActions);
            var stagePosition = new Position();
            autoFunction.CommonActions.DriveStage(stagePosition);
            var fileIdentifier = autoFunction.CommonActions.AcquireReduceAreaImage(
                new Point(1.5, 2.5), new Size(1024, 768), new Size(256, 192), TimeSpan.FromMilliseconds(3));

            Assert.Same(stagePosition, drivenTo);
            Assert.Equal("reduced-area-1.tif", fileIdentifier);
            // Assert.Equal compares the arrays element by element, and Point, Size and TimeSpan
            // compare by value.
            Assert.Equal(new object[] { new Point(1.5, 2.5), new Size(1024, 768), new Size(256, 192), TimeSpan.FromMilliseconds(3) }, acquiredWith);
        }

        [Fact]
        public void AutoFunctionsAreKeptOnlyAfterTheActionsAreInjectedAndUntilTheNextInjection()
        {
            var service = new ExternalAutoFunctionsService();
            var actions = new CommonAutoFunctionActions(position => { }, (center, resolution, reducedResolution, dwellTime) => "");
            var autoFunction = new FakeAutoFunction(tileSetId);

            // Before any actions are injected, registration is silently ignored: no exception is
            // thrown, the list stays empty and CommonActions stays null.
            service.RegisterExternalAutoFunction(autoFunction);
            Assert.Empty(service.GetExternalAutoFunctions(tileSetId));
            Assert.Null(autoFunction.CommonActions);

            service.InjectCommonAutoFunctionActions(actions);
            // Registering the same instance again succeeds, since the first attempt stored nothing
            // that the duplicate Id check could hit.
            service.RegisterExternalAutoFunction(autoFunction);
            Assert.Single(service.GetExternalAutoFunctions(tileSetId));

            // Injecting again clears the registered auto functions, even when the same actions
            // object is injected.
            service.InjectCommonAutoFunctionActions(actions);
            Assert.Empty(service.GetExternalAutoFunctions(tileSetId));
        }

        [Fact]
        public void PluginsReadTheHostsMicroscopeState()
        {
            var state = new MicroscopeState();
            // Each read calls its lambda on demand, so the values come from the host at call time.
            state.RegisterStateReads(() => 20000.0, () => "Scios");
            SemApi.InjectDynamicHandlers(state, new SemTileSetInfo(), new ExternalAutoFunctionsService());

            Assert.Equal(20000.0, SemApi.Current.State.GetCurrentElectronBeamVoltageInV());
            Assert.Equal("Scios", SemApi.Current.State.GetMicroscopeModel());
        }

        [Fact]
        public void PluginsReadTheHostsSemTileSetInfo()
        {
            var hostTileSet = new FakeHostTileSet();
            var template = new FakeHostTileSet();
            var templateParameters = new FakeHostTileSet();
            var info = new SemTileSetInfo();
            info.RegisterSemTileSetReads(
                id => id == tileSetId ? 0.5 : -1,
                id => id == tileSetId ? hostTileSet : null,
                id => id == tileSetId ? hostTileSet : null,
                t => t == template ? templateParameters : null);
            // Reads are reached through SemApi.Current, so the injected info must replace the
            // shared one first.
            SemApi.InjectDynamicHandlers(new MicroscopeState(), info, new ExternalAutoFunctionsService());

            var read = SemApi.Current.SemTileSetInfo;
            Assert.Equal(0.5, read.GetDwellTimeInMicroSeconds(tileSetId));
            Assert.Same(hostTileSet, read.GetTileLayerLimits(tileSetId));
            Assert.Same(hostTileSet, read.GetAcquisitionParameters(tileSetId));
            Assert.Same(templateParameters, read.GetTemplateAcquisitionParameters(template));
        }

        [Fact]
        public void HostReadsThrowUntilTheyAreRegistered()
        {
            var state = new MicroscopeState();
            var info = new SemTileSetInfo();

            // Every read on a fresh MicroscopeState or SemTileSetInfo throws
            // NotImplementedException until its lambdas are registered.
            Assert.Throws<NotImplementedException>(() => state.GetCurrentElectronBeamVoltageInV());
            Assert.Throws<NotImplementedException>(() => state.GetMicroscopeModel());
            Assert.Throws<NotImplementedException>(() => info.GetDwellTimeInMicroSeconds(tileSetId));
            Assert.Throws<NotImplementedException>(() => info.GetTileLayerLimits(tileSetId));
            Assert.Throws<NotImplementedException>(() => info.GetAcquisitionParameters(tileSetId));
            Assert.Throws<NotImplementedException>(() => info.GetTemplateAcquisitionParameters(new FakeHostTileSet()));
        }

        [Fact]
        public void TileSetValidationsAreListedAndTheirRequestsForwarded()
        {
            var service = SemApi.Current.ExternalTileSetValidationService;
            var plugin = new FakePlugin(tileSetId);
            var requests = new List<(object, Guid)>();
            // The handler is attached to the service, not the plugin. The service passes on the
            // plugin's request with the plugin as sender and its tile set id.
            service.ValidationRequested += (sender, id) => requests.Add((sender, id));
            service.RegisterExternalTileSetValidation(plugin);

            plugin.RaiseValidationRequested();

            Assert.Contains(plugin, service.Validations);
            // A single entry shows the request was forwarded once, with the plugin as sender.
            Assert.Equal(new[] { ((object)plugin, tileSetId) }, requests);
        }

        [Fact]
        public void TileSetTemplateHandlersAreListed()
        {
            var plugin = new FakePlugin(tileSetId);
            SemApi.Current.ExternalTileSetTemplateService.RegisterExternalTileSetTemplateHandler(plugin);

            Assert.Contains(plugin, SemApi.Current.ExternalTileSetTemplateService.GetAllExternalTileSetTemplateHandlers());
        }

        [Fact]
        public void TimeEstimationsAreListedAndTheirChangesForwarded()
        {
            var service = SemApi.Current.ExternalTimeEstimationService;
            var plugin = new FakePlugin(tileSetId);
            var changes = new List<(object, Guid)>();
            // As with validations, the service re-raises the plugin's change and keeps the plugin
            // as sender.
            service.TimeEstimationChanged += (sender, id) => changes.Add((sender, id));
            service.RegisterExternalTileTimeEstimation(plugin);

            plugin.RaiseTimeEstimationChanged();

            Assert.Contains(plugin, service.GetExternalTileTimeEstimations());
            Assert.Equal(new[] { ((object)plugin, tileSetId) }, changes);
        }

        [Fact]
        public void DiskSpaceEstimationsAreListedAndTheirChangesForwarded()
        {
            var service = SemApi.Current.ExternalDiskSpaceEstimationService;
            var plugin = new FakePlugin(tileSetId);
            var senders = new List<object>();
            service.DiskSpaceEstimationChanged += (sender, e) => senders.Add(sender);
            service.RegisterExternalDiscSpaceEstimation(plugin);

            plugin.RaiseDiskSpaceEstimationChanged();

            Assert.Contains(plugin, service.GetExternalDiskSpaceEstimations());
            // The forwarded sender here is the plugin.
            Assert.Equal(new object[] { plugin }, senders);
        }

        [Fact]
        public void AcquisitionInfosAreListedAndTheirChangesRaisedByTheService()
        {
            var service = SemApi.Current.ExternalAcquisitionInfoService;
            var plugin = new FakePlugin(tileSetId);
            var senders = new List<object>();
            service.ExternalAcquisitionInfoChanged += (sender, e) => senders.Add(sender);
            service.RegisterExternalAcquisitionInfo(plugin);

            plugin.RaiseExternalAcquisitionInfoChanged();

            Assert.Contains(plugin, service.GetExternalAcqusitionInfos());
            // Unlike the other forwarded events, this one arrives with the service as sender, not
            // the plugin.
            Assert.Equal(new object[] { service }, senders);
        }

        [Fact]
        public void ASecondRegistrationWithTheSameIdIsRefused()
        {
            var api = SemApi.Current;
            var first = new FakePlugin(tileSetId);
            // The second plugin has another tile set but the same Id, so refusal depends on Id
            // alone.
            var sameId = new FakePlugin(Guid.NewGuid(), first.Id);
            var autoFunctions = new ExternalAutoFunctionsService();
            // Without injected actions the auto function registration would be dropped instead of
            // throwing, so this service gets them first.
            autoFunctions.InjectCommonAutoFunctionActions(new CommonAutoFunctionActions(position => { }, (center, resolution, reducedResolution, dwellTime) => ""));
            var registrations = new Action<FakePlugin>[]
            {
                plugin => api.ExternalActionService.RegisterExternalAcquisition(plugin),
                plugin => api.ExternalActionService.RegisterExternalAcquisitionActions(plugin),
                plugin => api.ExternalActionService.RegisterExternalTileSetCopyHandler(plugin),
                plugin => api.ExternalTileSetTemplateService.RegisterExternalTileSetTemplateHandler(plugin),
                plugin => api.ExternalTimeEstimationService.RegisterExternalTileTimeEstimation(plugin),
                plugin => api.ExternalDiskSpaceEstimationService.RegisterExternalDiscSpaceEstimation(plugin),
                plugin => api.ExternalAcquisitionInfoService.RegisterExternalAcquisitionInfo(plugin),
                plugin => autoFunctions.RegisterExternalAutoFunction(new FakeAutoFunction(tileSetId, plugin.Id)),
            };

            // For each service the first registration must succeed and the repeat must throw
            // InvalidOperationException. The first Id is fresh per test, so the shared services
            // hold no earlier entry with it.
            foreach (var register in registrations)
            {
                register(first);
                Assert.Throws<InvalidOperationException>(() => register(sameId));
            }
        }
    }
}
