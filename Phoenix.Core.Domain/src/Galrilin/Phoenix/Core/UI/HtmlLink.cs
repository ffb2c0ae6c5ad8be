/*
 * Holds a URL with an optional caption and associated IObject. It raises UrlChanged when the URL
 * changes and Disposed whenever Dispose is called.
 */
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.UI
{
    [DisplayableObject]
    public class HtmlLink : System.IDisposable 
    {
        private IObject obj;
        private string caption;
        private string url = string.Empty;

        public HtmlLink(string url)
        {
            this.url = url;
        }

        public override string ToString()
        {
            // Needs a non-null Url; with a null Url this call throws.
            return url.ToString();
        }

        public IObject Obj
        {
            get { return obj; }
            set
            {
                obj = value;
            }
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
            }
        }

        public string Url
        {
            get { return url; }
            set
            {
                // The change is detected before storing and announced after, so handlers read the
                // new Url. Assigning the same value raises nothing.
                bool needToUpdateUrl = (url != value);
                url = value;
                if (needToUpdateUrl && UrlChanged != null)
                {
                    UrlChanged(this,System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler UrlChanged;

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose only raises Disposed and releases nothing itself; every call raises the
            // event again.
            if (Disposed != null)
            {
                Disposed(this, System.EventArgs.Empty);
            }
        }

        public string DisplayCaption
        {
            get { return caption; }
        }

        public event System.EventHandler Disposed;

        #endregion
    }
}
