using CityInfo.CityInfoSvc;

namespace CityInfo.ViewModels
{
    public class TempoViewModel
    {
        public TempoModel TempoModel//Previsão de um dia do Local selecionado
        {
            get;
            private set;
        }

        public TempoViewModel(TempoModel tempoModel)
        {
            TempoModel = tempoModel;
        }
    }
}
