using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Gms.Ads;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Square.Picasso;
using System;

namespace XboxGamePassAndroidApp
{
    /// <summary>
    /// No ConfigurationChanges are declared, so rotating recreates the activity and OnCreate runs
    /// again, picking the layout for the new orientation from the same Intent extras.
    /// </summary>
    [Activity(Label = "DetalleActivity")]
    public class DetalleActivity : AppCompatActivity
    {

        // Declarar el anuncio intersticial.
        private InterstitialAd mInterstitialAd;
        private const string ID_ANUNCIO_POPUP = "ca-app-pub-0000000000000000/0000000000";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // base.OnCreate must run before SupportActionBar or SetContentView are used.
            base.OnCreate(savedInstanceState);


            // ***** INICIO - COMPROBAR SI ORIENTACION VERTICAL O HORIZONTAL ******
            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
            {
                // Ocultando barra superior
                SupportActionBar.Hide();

                // The layout must be set before FindViewById, otherwise the lookups return null.
                SetContentView(Resource.Layout.detailsytvideolayout);


                // Recojemos el Id del video enviado desde la actividad anterior (Landscape)
                string trailerYoutubeId = Intent.GetStringExtra("TrailerYoutubeId");

                //Referencia a WebView
                WebView wView = FindViewById<WebView>(Resource.Id.wvYoutubeVideoytsimple);

                // The YouTube embed player runs in JavaScript and shows nothing without it.
                wView.Settings.JavaScriptEnabled = true;

                // Settings plugins to WebView -> Adobe Flash player
                wView.Settings.SetPluginState(WebSettings.PluginState.On);

                // A missing extra concatenates as an empty string, so the URL is still well formed
                // but names no video.
                wView.LoadUrl("https://www.youtube.com/embed/" + trailerYoutubeId + "?autoplay=1&vq=small&fs=1");

                // Un WeViewClient es requerido para manejar el WebView cuando visualizamos un video de YouTube
                // En este caso jamás lanzamos una intención directo a YouTube.
                wView.SetWebChromeClient(new WebChromeClient());

            }
            // ***** FIN - COMPROBAR SI ORIENTACION VERTICAL O HORIZONTAL ******
            // ***** INICIO - COMPROBAR SI ORIENTACION VERTICAL O HORIZONTAL ******
            // Vista normal informacion detalle
            else
            {

                SetContentView(Resource.Layout.detailsactivitylayout);

                // Recogemos valores desde la actividad anterior
                string Title = Intent.GetStringExtra("Title");
                // Any extra may be null if the caller did not send it. The fields below show
                // empty, and the checks further down hide them.
                string Publisher = Intent.GetStringExtra("Publisher");
                string Developer = Intent.GetStringExtra("Developer");
                string url_img = Intent.GetStringExtra("UrlImg");
                string releaseData = Intent.GetStringExtra("ReleaseData");
                string category = Intent.GetStringExtra("Category");
                string features = Intent.GetStringExtra("Features");
                string trailerYoutubeId = Intent.GetStringExtra("TrailerYoutubeId");
                string metacritic = Intent.GetStringExtra("Metacritic");

                // Canviamos el título de la barra de búsqueda superior
                SupportActionBar.Title = Title;
                // Visualizamos icono para sea posible regresar atrás
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // Modifica el fondo de el SupportActionBar y el color del Heading
                SupportActionBar.SetBackgroundDrawable(new ColorDrawable(Color.Rgb(16, 124, 16)));

                // Buscamos los controles de la interfaz
                TextView main_heading_titleView = FindViewById<TextView>(Resource.Id.ui_heading_title);
                TextView main_heading_publisherView = FindViewById<TextView>(Resource.Id.ui_heading_publisher);
                TextView main_heading_developerView = FindViewById<TextView>(Resource.Id.ui_heading_developer);
                TextView main_releaseDateLabelView = FindViewById<TextView>(Resource.Id.ui_releaseDateLabel);
                TextView main_heading_releaseDateView = FindViewById<TextView>(Resource.Id.ui_heading_releaseDate);
                TextView main_heading_categoryView = FindViewById<TextView>(Resource.Id.ui_heading_category);
                TextView main_heading_featuresView = FindViewById<TextView>(Resource.Id.ui_heading_features);
                WebView main_videoView = FindViewById<WebView>(Resource.Id.wvYoutubeVideo);
                ImageView main_imageView = FindViewById<ImageView>(Resource.Id.ui_image);
                TextView main_metacriticView = FindViewById<TextView>(Resource.Id.ui_heading_metacritic);

                // Activamos JavaScript y Plugins(lo principal para reproducir flash)
                main_videoView.Settings.JavaScriptEnabled = true;

                // Settings plugins to WebView -> Adobe Flash player
                main_videoView.Settings.SetPluginState(WebSettings.PluginState.On);

                // Concatenar el parámetro del Id del video YouTube leido de la coleccion.
                main_videoView.LoadUrl("https://www.youtube.com/embed/" + trailerYoutubeId + "?autoplay=1&vq=small&fs=1");

                // Un WeViewClient es requerido para manejar el WebView cuando visualizamos un video de YouTube
                // En este caso jamás lanzamos una intención directo a YouTube.
                main_videoView.SetWebChromeClient(new WebChromeClient());


                // Obtener de la URL la imagen del listado del juego
                // Asignar al ImageView la imagen de la url
                Picasso.Get()
                          .Load(url_img)
                          .Into(main_imageView);


                // Asignación a los controles de la interfaz desde la colección
                // los datos del Título, Publicador, Desarrollador, Lanzamiento y Categoría
                main_heading_titleView.Text = Title;
                main_heading_publisherView.Text = Publisher;
                main_heading_developerView.Text = Developer;
                // Values are assigned first and hidden afterwards by ComprobarSiOcultarOMostrar
                // when empty.
                main_heading_categoryView.Text = category;
                main_heading_featuresView.Text = features;

                // Si existe esta variabe visualizaremos, si no la ocultaremos del UI
                if (!string.IsNullOrEmpty(releaseData))
                {
                    main_heading_releaseDateView.Text = releaseData;

                }
                else // Si es nula Ocultar el valor y su etiqueta
                {
                    // Both the value and its label are hidden so no orphan caption is left.
                    main_heading_releaseDateView.Visibility = ViewStates.Gone;
                    main_releaseDateLabelView.Visibility = ViewStates.Gone;
                }

                // Asignamos el texto  el valor Metacritic
                main_metacriticView.Text = metacritic;

                // Cambiar de color fondo de Metacritic con condiciones y desde un método creado
                // Metacritic textColor por defecto: white > 75
                CambiarColorFondoNotaMetacritic(main_metacriticView); // And try/catch

                // Comprobar si el campo esta vacio. Si esta vacio ocultar el control y la etiqueta del dato
                // Invocamos un método para comprobar si valor esta vacio o no
                ComprobarSiOcultarOMostrar(Publisher, FindViewById<TextView>(Resource.Id.txt_publisher), FindViewById<TextView>(Resource.Id.ui_heading_publisher));
                // Each pair is looked up again by id; the second view is the same one filled in
                // above.
                ComprobarSiOcultarOMostrar(Developer, FindViewById<TextView>(Resource.Id.txt_developer), FindViewById<TextView>(Resource.Id.ui_heading_developer));
                ComprobarSiOcultarOMostrar(category, FindViewById<TextView>(Resource.Id.txt_category), FindViewById<TextView>(Resource.Id.ui_heading_category));
                ComprobarSiOcultarOMostrar(features, FindViewById<TextView>(Resource.Id.txt_features), FindViewById<TextView>(Resource.Id.ui_heading_features));
                // The Metacritic view is hidden here only after its colour was set, so an empty
                // score leaves nothing visible.
                ComprobarSiOcultarOMostrar(metacritic, FindViewById<TextView>(Resource.Id.txt_metacritic), FindViewById<TextView>(Resource.Id.ui_heading_metacritic));

                // Comprobar el Id Trailer
                // Si esta vacio cargar la imagen
                // Sino cargar el video
                if (!string.IsNullOrEmpty(trailerYoutubeId))
                {
                    // With a trailer only the image is hidden; the video keeps the visibility it
                    // has in the layout.
                    main_imageView.Visibility = ViewStates.Gone;
                }
                else
                {
                    main_imageView.Visibility = ViewStates.Visible; // Mostmos la imagen
                    // The WebView has already been asked to load the empty embed URL above; hiding
                    // it keeps that from showing.
                    main_videoView.Visibility = ViewStates.Gone; // Ocultamos el video
                }


                // Carga de cualquier anuncio, ya sea RewardBaseAd o InterstitialAd

                AdView anuncioDetalle = FindViewById<AdView>(Resource.Id.adViewUIDetalle);

                // Banner request for the ad view in the detail layout.
                AdRequest anuncio = new AdRequest.Builder().Build();

                anuncioDetalle.LoadAd(anuncio);

                // Anuncio Popup al inicio

                // Generar o cargar anuncio del Popup
                mInterstitialAd = new InterstitialAd(this);
                // The ad unit id must be set before LoadAd is called.
                mInterstitialAd.AdUnitId = ID_ANUNCIO_POPUP;


                // GeneraRequest Anuncio Popup
                AdRequest anuncio_request = new AdRequest.Builder().Build();
                // Load cargar el anuncio
                mInterstitialAd.LoadAd(anuncio_request);

            }
        }

        /// <summary>
        /// Método para colorear con colores condicionales la nota de Metacritic
        /// Nota: >= 0 >= 49 color rojo
        /// Nota: >  49 >= 74 color amarillo
        /// Nota: >= 75 >100 color verde
        /// </summary>
        private void CambiarColorFondoNotaMetacritic(TextView metacriticView)
        {
            try
            {
                // Int32.Parse throws on a null, empty or non-numeric text, and the empty catch
                // below leaves the layout's default background in that case. The int is only
                // widened to double for the comparisons: "82" gives green, "49" red, "50" yellow.
                double puntosMetacritic = Int32.Parse(metacriticView.Text);

                Android.Graphics.Color colorValue;

                // Roja
                if (puntosMetacritic >= 0 && puntosMetacritic <= 49)
                {
                    colorValue = new Android.Graphics.Color(GetColor(Resource.Color.userScoreRed));

                }   // > 49 >= 74 Amarillo
                else if (puntosMetacritic > 49 && puntosMetacritic <= 74)
                {
                    colorValue = new Android.Graphics.Color(GetColor(Resource.Color.userScoreYellow));

                } // >= 75 Verde
                else if (puntosMetacritic >= 75)
                {
                    colorValue = new Android.Graphics.Color(GetColor(Resource.Color.userScoreGreen));

                } // Por defecto Gris
                else
                {
                    // Reached only for negative scores, since every value from 0 upward falls into
                    // one of the three ranges above.
                    colorValue = new Android.Graphics.Color(GetColor(Resource.Color.metacriticColor));

                }

                metacriticView.SetBackgroundColor(colorValue);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Control del evento Regreso atrás de la ActionBar y del teléfono
        /// en esta actividad.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Mostrar addon Popup
            MostrarAnuncioPopup();

            // Any menu item, not only Up, shows the popup and closes this screen, and returning
            // true marks the item as handled.
            this.Finish();


            return true;

        }

        /// <summary>
        /// Control del evento del regreso atrás desde teléfono.
        /// Mostrar popup
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {


            if (keyCode == Keycode.Back)
            {
                MostrarAnuncioPopup();
            }


            // Back still goes to the base handler after the popup is requested, so the activity
            // closes as usual. Other keys pass through untouched.
            return base.OnKeyDown(keyCode, e);
        }

        private void MostrarAnuncioPopup()
        {
            // Verificamos si el Addon manager esta habilitado para mostrar el popup
            if (Clases.AddonManager.ShowAddon(1, 12, 2))
            {

                // Validar si el anuncio popup ha cargado correctamente
                if (mInterstitialAd != null && mInterstitialAd.IsLoaded)
                {
                    mInterstitialAd.Show();
                }
            }
        }

        /// <summary>
        /// Validar si los datos en variables están vacios ocultamos los controles del UI en caso contrario lo muestra
        /// </summary>
        /// <param name="value"></param>
        /// <param name="label"></param>
        /// <param name="vValue"></param>
        private void ComprobarSiOcultarOMostrar(string value, View label, View vValue)
        {
            // Only hides. It never makes a view visible, so non-empty values keep the layout's
            // visibility.
            if (string.IsNullOrEmpty(value))
            {
                label.Visibility = ViewStates.Gone;
                vValue.Visibility = ViewStates.Gone;
            }
        }

    }
}
