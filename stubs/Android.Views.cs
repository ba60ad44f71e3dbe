// Stand-in de las vistas de Android (Mono.Android): Android.Views, Android.Widget, Android.Webkit, Android.Graphics y Android.Graphics.Drawables.
// No dibuja nada: cada vista guarda lo que un renderer mostraría (visibilidad, texto, fondo, URL cargada, imagen).
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum Keycode
    {
        Back = 4
    }

    public class KeyEvent
    {
    }

    public interface IMenuItem
    {
    }

    public class View
    {
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public ColorDrawable Background { get; private set; }

        public void SetBackgroundColor(Color color)
        {
            Background = new ColorDrawable(color);
        }
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        public string Text { get; set; }
    }

    public class ImageView : View
    {
        // La URL que Picasso entrega para mostrar
        public string ImageUrl { get; set; }
    }
}

namespace Android.Webkit
{
    public class WebView : View
    {
        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        public WebChromeClient WebChromeClient { get; private set; }

        public void LoadUrl(string url)
        {
            // Only the address is recorded: nothing is fetched or run, so JavaScript settings and
            // the WebChromeClient have no effect, unlike Android's WebView, which loads the page.
            Url = url;
        }

        public void SetWebChromeClient(WebChromeClient client)
        {
            WebChromeClient = client;
        }
    }

    public class WebSettings
    {
        public enum PluginState
        {
            On,
            OnDemand,
            Off
        }

        PluginState estadoPlugin = PluginState.Off;

        public bool JavaScriptEnabled { get; set; }

        public void SetPluginState(PluginState state)
        {
            estadoPlugin = state;
        }

        public PluginState GetPluginState()
        {
            return estadoPlugin;
        }
    }

    public class WebChromeClient
    {
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static Color Rgb(int red, int green, int blue)
        {
            return new Color(unchecked((int)0xFF000000) | red << 16 | green << 8 | blue);
        }

        public int ToArgb()
        {
            return argb;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class ColorDrawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
