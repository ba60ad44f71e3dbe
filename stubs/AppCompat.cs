// Stand-in de AppCompat (Xamarin.Android.Support.v7.AppCompat): la barra de acciones solo guarda lo que mostraría.
using Android.App;
using Android.Graphics.Drawables;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Activity
    {
        /// <summary>
        /// Never null here, while AppCompat returns null when the theme has no action bar.
        /// </summary>
        public ActionBar SupportActionBar { get; } = new ActionBar();
    }

    public class ActionBar
    {
        public string Title { get; set; }
        public bool IsShowing { get; private set; } = true;
        public bool HomeAsUpEnabled { get; private set; }
        public ColorDrawable Background { get; private set; }

        public void Hide()
        {
            IsShowing = false;
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            HomeAsUpEnabled = showHomeAsUp;
        }

        public void SetBackgroundDrawable(ColorDrawable drawable)
        {
            Background = drawable;
        }
    }
}
