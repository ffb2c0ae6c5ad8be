using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using System.ComponentModel;

namespace Phoenix.Core
{
    /// <summary>
    /// Provide implementation-free search handling so core can use handler without direct dependency on any service class provider
    /// </summary>
	public interface ISearchService : IMvxNotifyPropertyChanged, INotifyPropertyChanged
	{
         string LatestSearchResultId{ get; }

		/// <summary>
		/// The returned string is a result id, and LatestSearchResultId is expected to follow it.
		/// </summary>
		Task<string> TriggerSearchAsync (ISearchTerm searchTerm);

        Task<IAutoSuggestResult> PerformAutoSuggestAsync(string searchText);
	}
}
