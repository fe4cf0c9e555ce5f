#pragma warning disable 1591

namespace CityInfo.CityInfoSvc {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CityInfoSvc.ICityInfoSvc")]
    public interface ICityInfoSvc {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICityInfoSvc/TemposPorLocal", ReplyAction="http://tempuri.org/ICityInfoSvc/TemposPorLocalResponse")]
        System.IAsyncResult BeginTemposPorLocal(string latitude, string longitude, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<TempoModel> EndTemposPorLocal(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
