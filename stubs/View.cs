/*
 * Stand-in for the maker's MVShared.View library (not served by any registry): bottom-button IDs,
 * the image loader with its image names (every image is a blank placeholder), the back-stack info
 * and the page layout control that the views place their content in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MVShared.View.Helper
{
    public enum NavigBottomBtnID
    {
        Next,
        L_BTN,
        NBBId_DBG,
        NavigButtonBack
    }

    public enum ImagesEnum
    {
        GroupBaseNC,
        ErrorPanelStateOffline,
        ErrorPanelStateOnline,
        ErrorPanelStateOffline2,
        ErrorPanelStateOnline2,
        ButtonTryAgain,
        ErrorMessage_ExclamationMark,
        ERROR_WIZ_HILFE_TEXT_IMAGE_64x64,
        IMG_TRANSPARENT,
        ERROR_WIZ_HILFE_DETAIL_64,
        ERROR_WIZ_HILFE_DETAIL_LED_1,
        ERROR_WIZ_HILFE_INTERNET_T_ONLINE_LINK,
        ERROR_WIZ_HILFE_LINKS_INTERNETOPTIONEN,
        ERROR_WIZ_HILFE_FLUGZEUGMODUS_LINK
    }

    /// <summary>Gives the image for Image; the images are blank placeholders of one pixel.</summary>
    public class ImageLoaderExt : MarkupExtension
    {
        private static readonly BitmapSource _blank = BitmapSource.Create(1, 1, 96, 96, PixelFormats.Bgra32, null, new byte[4], 4);

        public ImagesEnum Image { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _blank;
        }
    }

    public class VPageBackStackInfoStack : Stack<KeyValuePair<int, string>>
    {
        public void Push(int pageId, string name)
        {
            Push(new KeyValuePair<int, string>(pageId, name));
        }
    }
}

namespace MVShared.View.Controls
{
    public class LayoutPage : ContentControl
    {
    }
}
