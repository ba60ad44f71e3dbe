// Ejemplo: hace el papel del host Android, y nada más, para la pantalla de detalle y para la paginación de juegos.
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Gms.Ads;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using XboxGamePassAndroidApp.Clases;

namespace XboxGamePassAndroidApp
{
    /// <summary>
    /// Console host for DetalleActivity and, with --list, for paging a JSON file of games.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // --list needs a file path and a page size after it; if either is missing,
            // IndexOutOfRangeException is thrown, and a non-numeric size makes int.Parse throw.
            if (args.Length > 0 && args[0] == "--list")
            {
                Listar(args[1], int.Parse(args[2]));
                return;
            }

            DetalleActivity detalle = AbrirDetalle(args);
            Imprimir(detalle);
            detalle.OnKeyDown(Keycode.Back, new KeyEvent());
            Console.WriteLine("Back -> actividad finalizada: " + detalle.IsFinishing);
        }

        /// <summary>
        /// Crea DetalleActivity como Android: un Intent con cada NOMBRE=VALOR como extra, la orientación y OnCreate.
        /// </summary>
        public static DetalleActivity AbrirDetalle(params string[] args)
        {
            // Extras and orientation must be in place before OnCreate runs below, since OnCreate
            // is the only setup call made on the activity.
            DetalleActivity detalle = new DetalleActivity();
            detalle.Intent = new Intent();
            // Portrait is the default, and a --landscape anywhere in the arguments overrides it,
            // whatever its position.
            detalle.Resources.Configuration.Orientation = Orientation.Portrait;
            foreach (string arg in args)
            {
                if (arg == "--landscape")
                {
                    detalle.Resources.Configuration.Orientation = Orientation.Landscape;
                }
                else
                {
                    // Splits at the first '=' only: Url=a=b gives name Url and value a=b, and
                    // Publisher= gives an empty value. An argument with no '=' leaves one part, so
                    // partes[1] throws IndexOutOfRangeException.
                    string[] partes = arg.Split('=', 2);
                    // A repeated name keeps its last value, since the Intent stores extras by key.
                    detalle.Intent.PutExtra(partes[0], partes[1]);
                }
            }

            new Instrumentation().CallActivityOnCreate(detalle, null);
            return detalle;
        }

        static void Imprimir(DetalleActivity detalle)
        {
            var barra = detalle.SupportActionBar;
            Console.WriteLine($"ActionBar: visible={barra.IsShowing} titulo=\"{barra.Title}\" homeAsUp={barra.HomeAsUpEnabled} fondo={Hex(barra.Background)}");

            // Tries every constant of Resource.Id by reflection. Ids absent from the inflated
            // layout give null and are skipped, so portrait and landscape print different sets of
            // views.
            foreach (FieldInfo campo in typeof(Resource.Id).GetFields())
            {
                View vista = detalle.FindViewById<View>((int)campo.GetValue(null));
                if (vista == null) continue;

                string linea = $"{campo.Name}: {vista.Visibility} fondo={Hex(vista.Background)}";
                if (vista is TextView texto) linea += $" texto=\"{texto.Text}\"";
                if (vista is WebView web) linea += $" url={web.Url} javascript={web.Settings.JavaScriptEnabled} plugins={web.Settings.GetPluginState()}";
                if (vista is ImageView imagen) linea += " imagen=" + imagen.ImageUrl;
                if (vista is AdView anuncio) linea += " anuncioCargado=" + anuncio.IsLoaded;
                Console.WriteLine(linea);
            }
        }

        static string Hex(ColorDrawable fondo)
        {
            // X8 writes all 32 bits, so an alpha of FF shows as eight hex digits rather than a
            // minus sign.
            return fondo == null ? "-" : $"#{fondo.Color.ToArgb():X8}";
        }

        /// <summary>
        /// Pagina el fichero JSON de juegos con GameItemLoader hasta que MySimpleItems deja de crecer; luego Remove(), Reset() y la primera página otra vez.
        /// </summary>
        static void Listar(string fichero, int porPagina)
        {
            GameItemLoader cargador = new GameItemLoader(new Context());
            cargador.Data = JsonSerializer.Deserialize<List<GameDTO>>(File.ReadAllText(fichero));

            int pagina = 1;
            // The condition does the work: pagina++ numbers each heading before incrementing, and
            // the loop ends at the first call that adds nothing. For example, five games at two
            // per page print pages 1 to 3.
            while (CargarPagina(cargador, porPagina, "Página " + pagina++))
            {
            }

            // After Remove and then Reset, the tests expect the first page to come back unchanged.
            cargador.Remove();
            cargador.Reset();
            CargarPagina(cargador, porPagina, "Tras Remove() y Reset(), página 1");
        }

        static bool CargarPagina(GameItemLoader cargador, int porPagina, string nombre)
        {
            int antes = cargador.MySimpleItems.Count;
            cargador.LoadMoreItems(porPagina);
            if (cargador.MySimpleItems.Count == antes) return false;

            // Skip(antes) keeps only the titles this call added.
            Console.WriteLine($"{nombre} (CurrentPageValue={cargador.CurrentPageValue}): " + string.Join(", ", cargador.MySimpleItems.Skip(antes).Select(j => j.Title)));
            return true;
        }
    }
}
