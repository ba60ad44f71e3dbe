// Stand-in del host Android (Mono.Android): Android.App, Android.Content, Android.Content.Res, Android.OS y Android.Runtime.
// Hace el trabajo pequeño del host: infla los layouts que la app trae en Resources/, lee sus colores y entrega los extras del Intent.
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.App
{
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
    }

    public class Activity : Context
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly List<View> vistas = new List<View>();

        public Activity()
        {
            Resources = new Resources(GetType().Assembly);
        }

        public Resources Resources { get; }
        public Intent Intent { get; set; }
        public bool IsFinishing { get; private set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        // Una vista por elemento del layout: su clase por el último nombre del elemento, si no una View simple
        public void SetContentView(int layoutResID)
        {
            vistas.Clear();
            // Only android:id and android:text are read, so each view starts Visible whatever its
            // layout says. Android's inflater applies the other attributes and throws for an
            // unknown tag instead of making a plain View.
            foreach (XElement elemento in Resources.Leer("layout", Resources.Nombre(layoutResID)).DescendantsAndSelf())
            {
                string clase = elemento.Name.LocalName.Split('.').Last();
                Type tipo = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == clase && typeof(View).IsAssignableFrom(t));
                View vista = (View)Activator.CreateInstance(tipo ?? typeof(View));
                string id = (string)elemento.Attribute(android + "id");
                if (id != null) vista.Id = Resources.Valor("Id", id.Split('/').Last());
                if (vista is TextView texto) texto.Text = (string)elemento.Attribute(android + "text");
                vistas.Add(vista);
            }
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)vistas.FirstOrDefault(v => v.Id == id);
        }

        public int GetColor(int id)
        {
            string nombre = Resources.Nombre(id);
            string valor = Resources.Leer("values", "colors").Elements("color").First(c => (string)c.Attribute("name") == nombre).Value;
            // The top byte is forced to FF, so an #AARRGGBB color loses its own alpha here, while
            // Android keeps it.
            return (int)(0xFF000000 | Convert.ToUInt32(valor.TrimStart('#'), 16)); // #RRGGBB
        }

        public void Finish()
        {
            IsFinishing = true;
        }

        /// <summary>
        /// Back finishes at once on key down in this stub, while Android's Activity finishes
        /// through onBackPressed when the key comes up.
        /// </summary>
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back) return false;
            Finish();
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }
    }

    // El host crea la actividad como Android: Instrumentation llama a OnCreate
    public class Instrumentation
    {
        public void CallActivityOnCreate(Activity activity, Bundle icicle)
        {
            activity.OnCreate(icicle);
        }
    }
}

namespace Android.Content
{
    public class Context
    {
    }

    public class Intent
    {
        readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras.GetValueOrDefault(name);
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2
    }

    public class Configuration
    {
        public Orientation Orientation { get; set; }
    }

    // Los nombres de los recursos salen de la clase Resource de la app (Resource.designer.cs), por reflexión
    public class Resources
    {
        readonly Type recurso;

        public Resources(Assembly app)
        {
            recurso = app.GetType(app.GetCustomAttribute<ResourceDesignerAttribute>().FullName);
        }

        public Configuration Configuration { get; } = new Configuration();

        internal string Nombre(int id)
        {
            return recurso.GetNestedTypes().SelectMany(t => t.GetFields()).First(f => (int)f.GetValue(null) == id).Name;
        }

        internal int Valor(string tipo, string nombre)
        {
            return (int)recurso.GetNestedType(tipo).GetField(nombre).GetValue(null);
        }

        internal XElement Leer(string carpeta, string nombre)
        {
            return XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", carpeta, nombre + ".xml"));
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    // Xamarin.Android marca con él la clase Resource de la app
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }
}
