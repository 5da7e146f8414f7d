/*
 * Keeps DiagnosticInforms in step with the diagnostic service's live change stream for display.
 * Changes are sorted by Id ascending and moved onto the dispatcher thread before they touch the
 * bound collection. When a change set exceeds the default threshold, it is applied as a reset. The
 * subscription is owned by _disposables.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DynamicData;
using DynamicData.Binding;
using Ninject;
using Plugin.MtsPremium.App.Interfaces;
using Plugin.MtsPremium.App.Wpf.Model;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Plugin.MtsPremium.App.Wpf.ViewModel
{
    public class DiagnosticViewModel : ReactiveObject
    {
        private readonly CompositeDisposable _disposables;
        private readonly IDiagnosticService _diagnosticService;
        
        [Reactive]
        public ObservableCollectionExtended<DiagnosticDto> DiagnosticInforms { get; set; }

        public DiagnosticViewModel()
        {
            _disposables = new CompositeDisposable();
            DiagnosticInforms = new ObservableCollectionExtended<DiagnosticDto>();
            _diagnosticService = PluginContext.Kernel.Get<IDiagnosticService>();
            _diagnosticService.Connect()
                .Sort(SortExpressionComparer<DiagnosticDto>.Ascending(q => q.Id))
                .ObserveOnDispatcher()
                .Bind(DiagnosticInforms, BindingOptions.DefaultResetThreshold)
                .DisposeMany()
                .Subscribe()
                .DisposeWith(_disposables);
        }
    }
}
