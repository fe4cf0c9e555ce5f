#pragma warning disable 1591

namespace CityInfo.GeocodeSvc {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Confidence", Namespace="http://dev.virtualearth.net/webservices/v1/common")]
    public enum Confidence {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        High,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Medium,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Low,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationResultCode", Namespace="http://dev.virtualearth.net/webservices/v1/common")]
    public enum AuthenticationResultCode {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoCredentials,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidCredentials,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCredentials,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CredentialsExpired,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 7,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseStatusCode", Namespace="http://dev.virtualearth.net/webservices/v1/common")]
    public enum ResponseStatusCode {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BadRequest,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServerError,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceType", Namespace="http://dev.virtualearth.net/webservices/v1/common")]
    public enum DeviceType {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Desktop,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mobile,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DistanceUnit", Namespace="http://dev.virtualearth.net/webservices/v1/common")]
    public enum DistanceUnit {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kilometer,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mile,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dev.virtualearth.net/webservices/v1/geocode/contracts", ConfigurationName="GeocodeSvc.IGeocodeService")]
    public interface IGeocodeService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dev.virtualearth.net/webservices/v1/geocode/contracts/IGeocodeService/Geocode", ReplyAction="http://dev.virtualearth.net/webservices/v1/geocode/contracts/IGeocodeService/GeocodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ResponseSummary), Action="http://dev.virtualearth.net/webservices/v1/geocode/contracts/IGeocodeService/GeocodeResponseSummaryFault", Name="ResponseSummary", Namespace="http://dev.virtualearth.net/webservices/v1/common")]
        System.IAsyncResult BeginGeocode(GeocodeRequest request, System.AsyncCallback callback, object asyncState);
        
        GeocodeResponse EndGeocode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://dev.virtualearth.net/webservices/v1/geocode/contracts/IGeocodeService/ReverseGeocode", ReplyAction="http://dev.virtualearth.net/webservices/v1/geocode/contracts/IGeocodeService/ReverseGeocodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ResponseSummary), Action="http://dev.virtualearth.net/webservices/v1/geocode/contracts/IGeocodeService/ReverseGeocodeResponseSummaryFault", Name="ResponseSummary", Namespace="http://dev.virtualearth.net/webservices/v1/common")]
        System.IAsyncResult BeginReverseGeocode(ReverseGeocodeRequest request, System.AsyncCallback callback, object asyncState);
        
        GeocodeResponse EndReverseGeocode(System.IAsyncResult result);
    }

#pragma warning restore 1591
}
