/*
 * Disposable, chainable image request. Size, scale, success and failure callbacks and a view
 * context are set by chained calls. ProcessAsync runs the request, Cancel stops it, and State
 * reports its loading state. IPhxImageSetter takes a write-only image info.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxImageRequest : IDisposable
    {
        LoadingState State { get; }

        PhxImageViewInfo Info { get; }

        IPhxImageRequest WithWidth(float width);

        IPhxImageRequest WithHeight(float height);

        IPhxImageRequest WithScale(float scale);

        IPhxImageRequest OnSuccess(ImageLoadSuccessDelegate OnLoaded);

        IPhxImageRequest OnFail(Action OnFailure);

        IPhxImageRequest WithViewContext(object ctx);

        Task ProcessAsync();

        void Cancel();
    }

    public interface IPhxImageSetter
    {
        PhxImageViewInfo Image { set; }
    }
}
