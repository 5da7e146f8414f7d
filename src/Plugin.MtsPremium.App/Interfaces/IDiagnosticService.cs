/*
 * Supplies diagnostic rows as a DynamicData change set keyed by integer id.
 */
using System;
using DynamicData;
using Plugin.MtsPremium.App.Wpf.Model;

namespace Plugin.MtsPremium.App.Interfaces
{
    public interface IDiagnosticService
    {
        IObservable<IChangeSet<DiagnosticDto, int>> Connect();
    }
}
