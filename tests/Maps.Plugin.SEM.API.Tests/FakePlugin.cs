/*
 * Plugin-side test doubles for the SEM API services. FakePlugin implements eight injectable
 * interfaces for one tile set, so the same object can be registered with every service. Only Id,
 * ForTileSet, Acquire and the four Raise methods do any work. The other members throw
 * NotSupportedException, so a test fails at once if the library calls them. FakeAutoFunction is
 * the auto function counterpart, and FakeHostTileSet is the object the host's tile set reads
 * return. Both id-taking constructors accept an optional Id, so a test can build two objects that
 * share one.
 */
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;
using Maps.Plugin.SEM.API.Types;
using Maps.Plugins.Interfaces;
using Rendario.Applications.Perseus.Base.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;

namespace Maps.Plugin.SEM.API.Tests
{
    /// <summary>
    /// A plugin that offers every injectable for one tile set; members the tests don't reach throw.
    /// </summary>
    public class FakePlugin : IExternalTileAcquisition, IExternalAcquisitionActions, IExternalTileSetCopyHandler,
        IExternalTileSetTemplateHandler, IExternalTileSetValidation, IExternalTileTimeEstimation,
        IExternalDiskSpaceEstimation, IExternalAcquisitionInfo
    {
        private readonly Guid tileSetId;

        public FakePlugin(Guid tileSetId, Guid? id = null)
        {
            this.tileSetId = tileSetId;
            // With no id a fresh Guid is drawn. Passing another plugin's Id creates a duplicate,
            // which the registration tests expect to be refused.
            Id = id ?? Guid.NewGuid();
        }

        public Guid Id { get; }
        public bool RequiresExternalScanModeToBeSet => false;
        /// <summary>
        /// Services filter their lists with this, so the plugin is returned only for the tile set
        /// given to its constructor.
        /// </summary>
        public bool ForTileSet(Guid tileSetId) => tileSetId == this.tileSetId;

        public void Acquire(Guid tileSetId, int tileX, int tileY, List<ISemImage> semImages, CancellationToken cancellationToken)
        {
            // The image is appended to the caller's list. For tile 2,3 the path is
            // "{tileSetId}_2_3.tif" with channel index 1, which the acquisition test checks.
            semImages.Add(new SemImage($"{tileSetId}_{tileX}_{tileY}.tif", 1));
        }

        /// <summary>
        /// Each Raise method sends this as the sender. The Guid ones send the constructor's tile
        /// set id. The null-conditional call does nothing when no service has subscribed.
        /// </summary>
        public void RaiseValidationRequested() => ValidationRequested?.Invoke(this, tileSetId);
        public void RaiseTimeEstimationChanged() => TimeEstimationChanged?.Invoke(this, tileSetId);
        public void RaiseDiskSpaceEstimationChanged() => DiskSpaceEstimationChanged?.Invoke(this, EventArgs.Empty);
        public void RaiseExternalAcquisitionInfoChanged() => ExternalAcquisitionInfoChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Both accessors discard handlers, so a service may subscribe without error, but these
        /// events are never raised.
        /// </summary>
        public event EventHandler<double> ProgressChanged { add { } remove { } }
        public event EventHandler<string> CurrentActivityDescriptionChanged { add { } remove { } }
        public event EventHandler<Guid> ValidationRequested;
        public event EventHandler<Guid> TimeEstimationChanged;
        public event EventHandler DiskSpaceEstimationChanged;
        public event EventHandler ExternalAcquisitionInfoChanged;

        /// <summary>
        /// The members from here on are not reached by the tests. Throwing makes any call from the
        /// library show up as a test failure.
        /// </summary>
        public void PerformTileSetPreAcquisitionAction(Guid tileLayerGuid, CancellationToken cancellationToken) => throw new NotSupportedException();
        public void PerformTileSetPostAcquisitionAction(Guid tileLayerGuid, SemAcquisitionResult semAcquisitionResult, CancellationToken cancellationToken) => throw new NotSupportedException();
        public void PerformTilePreAcquisitionAction(Guid tileLayerGuid, int column, int row, CancellationToken cancellationToken) => throw new NotSupportedException();
        public void PerformTilePostAcquisitionAction(Guid tileLayerGuid, int column, int row, SemAcquisitionResult semAcquisitionResult, CancellationToken cancellationToken) => throw new NotSupportedException();
        public void Copy(ITileLayer originalTileSet, ITileLayer newTileSet) => throw new NotSupportedException();
        public void SaveTileSetTemplate(Guid tileSetIdFromTemplate) => throw new NotSupportedException();
        public void PrepareTileSetTemplate(Guid sourceTileSetId, Guid tileSetIdFromTemplate, Guid semTemplateId) => throw new NotSupportedException();
        public void DeleteTileSetTemplate(Guid semTemplateId) => throw new NotSupportedException();
        public void ApplyTemplateToTileSet(Guid semTemplateId, ITileLayer newTileSet) => throw new NotSupportedException();
        public List<ISemFactoryTemplateCreateParameters> CreateFactoryTemplates(string mode, Func<Guid, ITileSetTemplate> factoryTemplateCreation) => throw new NotSupportedException();
        public void ApplyTileSetToTemplate(ITileLayer tileLayer, ITileSetTemplate template) => throw new NotSupportedException();
        public bool Is16BitAcquisitionForced(Guid tileSetId, out string reason) => throw new NotSupportedException();
        public bool IsAutoContrastDisabled(Guid tileSetId, out string reason, out Action<Guid> revertChangeAction) => throw new NotSupportedException();
        public List<Size> FilterScanResolutionsIfNeeded(Guid tileSetId, List<Size> existingResolutions) => throw new NotSupportedException();
        public bool CanAcquire(Guid tileSetId, out string reasonCannotAcquire) => throw new NotSupportedException();
        public TimeSpan GetEstimatedTimeForTile(Guid tileSetId) => throw new NotSupportedException();
        public DataSize GetSpaceEstimation(ITileLayer tileLayer) => throw new NotSupportedException();
        public int NumberOfImagesToAcquire(ITileLayer tileLayer) => throw new NotSupportedException();
    }

    /// <summary>
    /// An auto function bound to one tile set, with an optional fixed Id for the duplicate
    /// registration test.
    /// </summary>
    public class FakeAutoFunction : ExternalAutoFunction
    {
        private readonly Guid tileSetId;

        public FakeAutoFunction(Guid tileSetId, Guid? id = null)
        {
            this.tileSetId = tileSetId;
            Id = id ?? Guid.NewGuid();
        }

        public override Guid Id { get; }
        public override AutoFunctionFrequency AutoFunctionFrequency => AutoFunctionFrequency.TileStart;
        public override bool ForTileSet(Guid tileSetId) => tileSetId == this.tileSetId;
        /// <summary>
        /// The tests only check registration and CommonActions, so running the function is not
        /// supported.
        /// </summary>
        public override void Execute(Guid tilesetId) => throw new NotSupportedException();
    }

    /// <summary>
    /// What the host hands out for a tile set or template: its limits and acquisition parameters.
    /// </summary>
    public class FakeHostTileSet : ISemTileLayerLimits, ISemApiAcquisitionParameters, ITileSetTemplate
    {
        /// <summary>
        /// All three limits are null. The tests compare only object identity of what the reads
        /// return.
        /// </summary>
        public Limits<uint> NumberOfFramesLimits => null;
        public Limits<double> DwellTimeSecondsLimits => null;
        public Limits<double> TileHfwLimits => null;
        public ScanResolution ScanResolution { get; set; }
        public double DwellTimeInSeconds { get; set; }
        public uint NumberOfFrames { get; set; }
        /// <summary>
        /// PropertyChanged drops subscribers, and Dispose does nothing, so the host-side interfaces
        /// are met without behavior.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
        public void Dispose() { }
    }
}
