// Stand-in de Picasso (Square.Picasso), que descarga y muestra imágenes: aquí Into solo entrega la URL al ImageView.
using Android.Widget;

namespace Square.Picasso
{
    public class Picasso
    {
        public static Picasso Get()
        {
            return new Picasso();
        }

        public RequestCreator Load(string path)
        {
            return new RequestCreator(path);
        }
    }

    public class RequestCreator
    {
        readonly string url;

        public RequestCreator(string url)
        {
            this.url = url;
        }

        public void Into(ImageView target)
        {
            // No bitmap is set here. The URL is only recorded.
            target.ImageUrl = url;
        }
    }
}
