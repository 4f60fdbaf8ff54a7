/*
 * A notifying view class that so far declares only its PropertyChanged event.
 */
using System.ComponentModel;

namespace CaeKnowledge.View
{
    internal class ViewAnalysisResult : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
