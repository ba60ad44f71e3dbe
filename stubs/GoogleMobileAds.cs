// Stand-in de Google Mobile Ads (Xamarin.GooglePlayServices.Ads), un servicio de anuncios: no pide nada a la red.
// Cargar un anuncio solo lo marca cargado; mostrar un intersticial escribe una línea en la consola con su unit id.
using Android.Content;
using Android.Views;
using System;

namespace Android.Gms.Ads
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        public InterstitialAd(Context context)
        {
        }

        public string AdUnitId { get; set; }
        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            // The ad is marked loaded at once, with no network request or asynchronous callback.
            IsLoaded = true;
        }

        public void Show()
        {
            Console.WriteLine("Intersticial mostrado: " + AdUnitId);
        }
    }

    public class AdView : View
    {
        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
        }
    }
}
