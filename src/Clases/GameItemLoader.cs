/*
 * Pages items from Data into the growing MySimpleItems list, adding one page of copies per
 * LoadMoreItems call. CurrentPageValue tracks where the next page starts, and loading stops for
 * good once Data runs out, until Reset is called. Each call may first show an interstitial ad and
 * then replace it with a newly loaded one. Data must be assigned before LoadMoreItems runs.
 */
using Android.Content;
using Android.Gms.Ads;
using System.Collections.Generic;

namespace XboxGamePassAndroidApp.Clases
{
    public class GameItemLoader
    {
        InterstitialAd interstitialAd;
        public List<GameDTO> MySimpleItems { get; private set; }
        public bool CanLoadMoreItems { get; private set; }
        public bool IsBusy { get;  set; }
        public int CurrentPageValue { get; set; }
        public string Vista { get; set; }

        public List<GameDTO> Data { get; set; }
        /// <summary>
        /// Set when a page runs past the end of Data; it blocks further loading until Reset clears
        /// it.
        /// </summary>
        bool Finished { get; set; } // Cierre de carga muy importante
        Context _context;

        public GameItemLoader(Context context)
        {
            this._context = context;
            this.MySimpleItems = new List<GameDTO>();
            Vista = "DEFECTO";


            interstitialAd = new InterstitialAd(context);
            interstitialAd.AdUnitId = "ca-app-pub-0000000000000000/0000000000";
            interstitialAd.LoadAd(new AdRequest.Builder().Build());

        }

        /// <summary>
        /// Rewinds paging to the start of Data; MySimpleItems is left as is, and Remove clears it
        /// separately.
        /// </summary>
        public void Reset()
        {
            CurrentPageValue = 0;
            Finished = false;
        }

        public void LoadMoreItems(int itemsPerPage,bool disableAddon=false)
        {

            // ShowAddon(1, 5, 3) matches one value in five, so a loaded ad is shown on about one
            // call in five; with disableAddon set, nothing is shown and the current ad is kept.
            if (interstitialAd.IsLoaded && AddonManager.ShowAddon(1, 5, 3))
            {
                if (!disableAddon)
                {
                    interstitialAd.Show();
                    // A shown interstitial is replaced by a new instance that starts loading, so a
                    // later call can show another.
                    interstitialAd = new InterstitialAd(_context);
                    interstitialAd.AdUnitId = "ca-app-pub-0000000000000000/0000000000";
                    interstitialAd.LoadAd(new AdRequest.Builder().Build());
                }
                   
            }


            // Returning early here leaves the list, IsBusy and CanLoadMoreItems untouched.
            if (Data.Count == 0) return;
            if (Finished) return;
            IsBusy = true;
            // With 25 items and 10 per page, successive calls add indexes 0–9, then 10–19, then
            // 20–24; reaching index 25 sets Finished.
            for (int i = CurrentPageValue; i < CurrentPageValue + itemsPerPage; i++)
            {
                if (i < Data.Count) // MUY MUY IMPORTANTE
                {
                    MySimpleItems.Add(new GameDTO
                    {
                        Title = Data[i].Title,
                        ImageUrl = Data[i].ImageUrl,
                        Console= Data[i].Console,
                        PC = Data[i].PC,
                        IsEarlyOut = Data[i].IsEarlyOut,
                        IsOut = Data[i].IsOut,
                        MostPopular = Data[i].MostPopular,
                        Publisher = Data[i].Publisher,
                        Developer= Data[i].Developer,
                        PEGI = Data[i].PEGI,
                        GameId= Data[i].GameId,
                        MetacriticScore=Data[i].MetacriticScore,
                        XCloud= Data[i].XCloud,
                        XboxPlayAnyWhere = Data[i].XboxPlayAnyWhere,
                        UpgradeForXboxOneX = Data[i].UpgradeForXboxOneX
                    });
                }
                else
                {
                    Finished = true; // Cerrar proceso
                    break;
                }
            }

            // Asignamos valores a CurrentPageValue 
            // lo recuperamos para la próxima ves 
            CanLoadMoreItems = true;
            // The next start is the list count, which equals the next Data index only while these
            // calls alone fill the list from index zero.
            CurrentPageValue = MySimpleItems.Count;
            IsBusy = false;
        }

        public void Remove()
        {
            MySimpleItems.Clear();
        }

    }
}
