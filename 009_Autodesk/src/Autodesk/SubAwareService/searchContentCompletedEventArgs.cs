/*
 * Completion data for the asynchronous searchContent call. It keeps the finished call's results
 * array and exposes its first element as a searchContentResponse.
 */
namespace Autodesk.WebSearchService {
    
    /// <remarks/>
    public delegate void searchContentCompletedEventHandler(object sender, searchContentCompletedEventArgs e);
    
    /// <remarks/>
    public class searchContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal searchContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public searchContentResponse Result {
            get {
                // This throws when the call failed or was cancelled, so Result only yields data
                // after a successful call.
                this.RaiseExceptionIfNecessary();
                return ((searchContentResponse)(this.results[0]));
            }
        }
    }
}
