#pragma warning disable 1591

namespace CityInfo.CityInfoSvc {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TempoModel", Namespace="http://schemas.datacontract.org/2004/07/CityInfoSvc.Models")]
    public partial class TempoModel : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dia { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condicao { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Minima { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Maxima { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CityInfoSvc.ICityInfoSvc")]
    public interface ICityInfoSvc {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICityInfoSvc/TemposPorLocal", ReplyAction="http://tempuri.org/ICityInfoSvc/TemposPorLocalResponse")]
        System.IAsyncResult BeginTemposPorLocal(string latitude, string longitude, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<TempoModel> EndTemposPorLocal(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TemposPorLocalCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public TemposPorLocalCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.ObjectModel.ObservableCollection<TempoModel> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.ObjectModel.ObservableCollection<TempoModel>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CityInfoSvcClient : System.ServiceModel.ClientBase<ICityInfoSvc> {
        
        public event System.EventHandler<TemposPorLocalCompletedEventArgs> TemposPorLocalCompleted;
        
        public void TemposPorLocalAsync(string latitude, string longitude) {
            base.InvokeAsync(
                (inValues, callback, asyncState) => this.Channel.BeginTemposPorLocal(((string)(inValues[0])), ((string)(inValues[1])), callback, asyncState),
                new object[] { latitude, longitude },
                result => new object[] { this.Channel.EndTemposPorLocal(result) },
                state => {
                    InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                    if ((this.TemposPorLocalCompleted != null)) {
                        this.TemposPorLocalCompleted(this, new TemposPorLocalCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
                    }
                }, null);
        }
    }
}

#pragma warning restore 1591
