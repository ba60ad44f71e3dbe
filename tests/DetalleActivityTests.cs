/*
 * Opens DetalleActivity through Program.AbrirDetalle with NAME=VALUE extras and checks, through
 * the stub views, what the screen ends up showing. This covers the action bar, texts, visibility,
 * trailer URL, image, ad and Metacritic background, in portrait and in landscape. The back and up
 * test captures Console.Out to catch the interstitial line, so parallel runs are switched off for
 * the whole assembly.
 */
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XboxGamePassAndroidApp.Tests
{
    public class DetalleActivityTests
    {
        /// <summary>
        /// The embed address expected for TrailerYoutubeId=abc123, in both orientations.
        /// </summary>
        const string Embed = "https://www.youtube.com/embed/abc123?autoplay=1&vq=small&fs=1";

        /// <summary>
        /// An empty menu item, for which the test still expects OnOptionsItemSelected to return
        /// true and finish.
        /// </summary>
        class Arriba : IMenuItem
        {
        }

        [Fact]
        public void VerticalConTodosLosCampos()
        {
            DetalleActivity detalle = Program.AbrirDetalle("Title=Halo", "Publisher=Xbox", "Developer=343", "UrlImg=http://img/halo.jpg",
                "ReleaseData=2021-12-08", "Category=Shooter", "Features=4K", "TrailerYoutubeId=abc123", "Metacritic=87");

            Assert.Equal("Halo", detalle.SupportActionBar.Title);
            Assert.True(detalle.SupportActionBar.HomeAsUpEnabled);
            // unchecked is needed because 0xFF107C10 exceeds int.MaxValue, while ToArgb returns
            // the same bits as a negative int.
            Assert.Equal(unchecked((int)0xFF107C10), detalle.SupportActionBar.Background.Color.ToArgb());
            Assert.Equal("Halo", detalle.FindViewById<TextView>(Resource.Id.ui_heading_title).Text);
            Assert.Equal("Xbox", detalle.FindViewById<TextView>(Resource.Id.ui_heading_publisher).Text);
            Assert.Equal("343", detalle.FindViewById<TextView>(Resource.Id.ui_heading_developer).Text);
            Assert.Equal("Shooter", detalle.FindViewById<TextView>(Resource.Id.ui_heading_category).Text);
            Assert.Equal("4K", detalle.FindViewById<TextView>(Resource.Id.ui_heading_features).Text);
            Assert.Equal("2021-12-08", detalle.FindViewById<TextView>(Resource.Id.ui_heading_releaseDate).Text);
            Assert.Equal(ViewStates.Visible, detalle.FindViewById<TextView>(Resource.Id.ui_releaseDateLabel).Visibility);
            // Editor: comes from the label's android:text in the layout, not from any extra.
            Assert.Equal("Editor:", detalle.FindViewById<TextView>(Resource.Id.txt_publisher).Text);
            Assert.Equal(Embed, detalle.FindViewById<WebView>(Resource.Id.wvYoutubeVideo).Url);
            Assert.Equal(ViewStates.Visible, detalle.FindViewById<WebView>(Resource.Id.wvYoutubeVideo).Visibility);
            // With a trailer the image is Gone even though UrlImg was given; the next test shows
            // it Visible when there is no trailer.
            Assert.Equal(ViewStates.Gone, detalle.FindViewById<ImageView>(Resource.Id.ui_image).Visibility);
            Assert.True(detalle.FindViewById<Android.Gms.Ads.AdView>(Resource.Id.adViewUIDetalle).IsLoaded);
        }

        [Fact]
        public void VerticalConCamposVaciosYSinTrailerOcultaEtiquetasYMuestraLaImagen()
        {
            // Publisher= and Metacritic= pass empty strings, while Developer, Category, Features
            // and ReleaseData are not passed at all, and both cases must hide the value and its
            // label.
            DetalleActivity detalle = Program.AbrirDetalle("Title=Indie", "UrlImg=http://img/i.png", "Publisher=", "Metacritic=");

            foreach (int id in new[] { Resource.Id.txt_publisher, Resource.Id.ui_heading_publisher, Resource.Id.txt_developer, Resource.Id.ui_heading_developer,
                Resource.Id.txt_category, Resource.Id.ui_heading_category, Resource.Id.txt_features, Resource.Id.ui_heading_features,
                Resource.Id.txt_metacritic, Resource.Id.ui_heading_metacritic, Resource.Id.ui_releaseDateLabel, Resource.Id.ui_heading_releaseDate })
            {
                Assert.Equal(ViewStates.Gone, detalle.FindViewById<View>(id).Visibility);
            }
            Assert.Equal(ViewStates.Visible, detalle.FindViewById<TextView>(Resource.Id.ui_heading_title).Visibility);
            Assert.Equal(ViewStates.Gone, detalle.FindViewById<WebView>(Resource.Id.wvYoutubeVideo).Visibility);
            ImageView imagen = detalle.FindViewById<ImageView>(Resource.Id.ui_image);
            Assert.Equal(ViewStates.Visible, imagen.Visibility);
            Assert.Equal("http://img/i.png", imagen.ImageUrl);
        }

        /// <summary>
        /// Expected backgrounds by score: 0 and 49 share one color, 50 and 74 a second, 75 a third
        /// and -1 a fourth, while a non-numeric text gets no background at all.
        /// </summary>
        [Theory]
        [InlineData("0", 0xFFFF0000)]
        [InlineData("49", 0xFFFF0000)]
        [InlineData("50", 0xFFFFCC33)]
        [InlineData("74", 0xFFFFCC33)]
        [InlineData("75", 0xFF66CC33)]
        [InlineData("-1", 0xFF999999)]
        [InlineData("n/a", null)]
        public void FondoMetacriticSegunLaNota(string nota, uint? color)
        {
            DetalleActivity detalle = Program.AbrirDetalle("Metacritic=" + nota);

            TextView metacritic = detalle.FindViewById<TextView>(Resource.Id.ui_heading_metacritic);
            Assert.Equal(nota, metacritic.Text);
            // The uint? converts to int? keeping the same bits, and Background?. yields null when
            // no color was set, which matches the n/a case.
            Assert.Equal((int?)color, metacritic.Background?.Color.ToArgb());
        }

        [Fact]
        public void HorizontalOcultaLaBarraYCargaElTrailer()
        {
            DetalleActivity detalle = Program.AbrirDetalle("--landscape", "Title=Halo", "TrailerYoutubeId=abc123");

            Assert.False(detalle.SupportActionBar.IsShowing);
            // Landscape uses a separate WebView id and a layout without the heading views, so the
            // title lookup returns null.
            WebView video = detalle.FindViewById<WebView>(Resource.Id.wvYoutubeVideoytsimple);
            Assert.Equal(Embed, video.Url);
            Assert.True(video.Settings.JavaScriptEnabled);
            Assert.Null(detalle.FindViewById<TextView>(Resource.Id.ui_heading_title));
        }

        [Fact]
        public void ArribaYAtrasCierranLaActividadYAVecesMuestranElIntersticial()
        {
            TextWriter consola = Console.Out;
            StringWriter salida = new StringWriter();
            Console.SetOut(salida);
            try
            {
                // The interstitial is not expected on every close, so opening and closing repeat
                // up to 500 times and stop once anything has been written.
                for (int intento = 0; intento < 500 && salida.ToString() == ""; intento++)
                {
                    DetalleActivity arriba = Program.AbrirDetalle("Title=Halo");
                    Assert.True(arriba.OnOptionsItemSelected(new Arriba()));
                    Assert.True(arriba.IsFinishing);

                    DetalleActivity atras = Program.AbrirDetalle("Title=Halo");
                    atras.OnKeyDown(Keycode.Back, new KeyEvent());
                    Assert.True(atras.IsFinishing);
                }
            }
            finally
            {
                Console.SetOut(consola);
            }
            // The stub prints the ad unit id after this prefix, so this checks that the id starts
            // with ca-app-pub-.
            Assert.StartsWith("Intersticial mostrado: ca-app-pub-", salida.ToString());
        }
    }
}
