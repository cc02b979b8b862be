/*
 * Mutable SEM scan settings that announce edits through PropertyChanged and must be disposed by
 * their owner.
 */
using Rendario.Applications.Perseus.Base.Types;
using System;

namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface ISemApiAcquisitionParameters : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        ScanResolution ScanResolution { get; set; }
        double DwellTimeInSeconds { get; set; }
        uint NumberOfFrames { get; set; }
    }
}
