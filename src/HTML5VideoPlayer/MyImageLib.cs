/*
 * Builds output images of a requested size and saves images as JPEG at a given quality.
 * GetCroppedImage scales the source so it covers the target and then center-crops it to the exact
 * size. ResizeImage either fits the source inside the target or stretches it to the target. Both
 * then overlay a text watermark when the output is at least 360 pixels wide. When the registration
 * flag is false the text is the program name plus " Demo"; otherwise it is the configured text,
 * and an empty text draws nothing. Color, font, opacity and position come from the application
 * settings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace HTML5VideoPlayer
{
    class MyImageLib
    {
        /// <summary>
        /// The larger ratio makes the scaled image cover both target dimensions; e.g. 1920x1080
        /// into 640x640 gives ratios 0.333 and 0.593, so the image scales to 1137x640, and the crop
        /// then starts at left 248 and top 0.
        /// </summary>
        public static System.Drawing.Image GetCroppedImage(System.Drawing.Image imgOriginal,
                System.Drawing.Size size)
        {
            int originalW = imgOriginal.Width;
            int originalH = imgOriginal.Height;

            // Figure out the ratio
            float ratioX = (float)size.Width / originalW;
            // Figure out the ratio
            float ratioY = (float)size.Height / originalH;
            // use whichever multiplier is larger
            float ratio = Math.Max(ratioX, ratioY);

            // Now we can get the new height and width
            int newW = (int)Math.Max((originalW * ratio), size.Width);
            // Math.Max keeps both scaled dimensions at least the target size, so the crop
            // rectangle stays inside the scaled bitmap even when the float product truncates just
            // below it.
            int newH = (int)Math.Max((originalH * ratio), size.Height);

            Bitmap bmpScaled = new Bitmap(newW, newH);
            Graphics gScaled = Graphics.FromImage(bmpScaled);
            gScaled.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            gScaled.DrawImage(imgOriginal, 0, 0, newW, newH);

            //Center cropping
            int diffWidth = newW - size.Width;
            // Integer division, so an odd surplus leaves the extra pixel on the right (or bottom)
            // side, outside the crop.
            int left = diffWidth / 2;

            int diffHeight = newH - size.Height;
            int top = diffHeight / 2;
            System.Drawing.Rectangle rectCrop = new System.Drawing.Rectangle(left, top, size.Width, size.Height);
            // Clone copies the centered region into a separate bitmap, so the larger scaled bitmap
            // can be disposed below while this one is returned and owned by the caller.
            Bitmap bmpCropped = bmpScaled.Clone(rectCrop, bmpScaled.PixelFormat);

            // Draw with gPlot correct size and cropping
            Graphics gPlot = Graphics.FromImage(bmpCropped);
            //
            // Here, if it is demo version, draw the demo watermark
            //
            bool needShowWaterMark = true;
            string strWaterText;
            // Unregistered output always gets the demo text; registered output uses the configured
            // text, and an empty text turns the watermark off.
            if (!CallKeyCodeDLL.gIsRegisterCache)
            {
                strWaterText = VideoItem.CST_PROGRAM_NAME + " Demo";
                needShowWaterMark = true;
            }
            else
            {
                strWaterText = Properties.Settings.Default.WaterMarkText;
                if (strWaterText.Length == 0)
                {
                    needShowWaterMark = false;
                }
                else
                {
                    needShowWaterMark = true;
                }
            }


            // Do we need to show the watermark
            if (size.Width >= 360)
            {
                // Show the watermark
                if (needShowWaterMark)
                {
                    // Converts the opacity percentage to an alpha byte with integer math, e.g. 50
                    // gives 50*255/100 = 127; Color.FromArgb throws if the result falls outside
                    // 0–255.
                    int alpha = Properties.Settings.Default.WaterMarkOpacity * 255 / 100;
                    Color col = Properties.Settings.Default.WaterMarkColor;
                    Font font = Properties.Settings.Default.WaterMarkFont;

                    Brush brush = new SolidBrush(Color.FromArgb(alpha, col));
                    SizeF textSize = gScaled.MeasureString(strWaterText, font);
                    int x, y;
                    if (Properties.Settings.Default.WaterMarkPositionTop == true)
                    {
                        // Centers the text horizontally; e.g. a 200-pixel-wide text on a 640
                        // target gives x = 220, and text wider than the image gives a negative x,
                        // so it is clipped on both sides.
                        x = (int)(size.Width - textSize.Width) / 2;
                        // Top placement leaves half a text height of margin above; the bottom
                        // branch sets the text flush with the lower edge.
                        y = (int)(textSize.Height / 2);
                    }
                    else
                    {
                        x = (int)(size.Width - textSize.Width) / 2;
                        y = (int)(size.Height - textSize.Height);
                    }
                    gPlot.DrawString(strWaterText, font, brush, new Point(x, y));
                    brush.Dispose();
                }                
            }
            // Frees the drawing surfaces and the intermediate scaled bitmap; only the cropped
            // bitmap outlives the call.
            gPlot.Dispose();
            gScaled.Dispose();
            bmpScaled.Dispose();
                        
            return bmpCropped;
        }

        /// <summary>
        /// With preserveAspectRatio, the smaller ratio makes the result fit inside the target, so
        /// one side can come out shorter: 1920x1080 into 640x640 yields 640x360, with no padding
        /// added. Without it, the image is stretched to the exact size.
        /// </summary>
        public static Image ResizeImage(Image image, Size size, bool preserveAspectRatio = true)
        {
            int newWidth;
            int newHeight;
            if (preserveAspectRatio)
            {
                int originalWidth = image.Width;
                int originalHeight = image.Height;
                float percentWidth = (float)size.Width / originalWidth;
                float percentHeight = (float)size.Height / originalHeight;
                float percent = percentHeight < percentWidth ? percentHeight : percentWidth;
                newWidth = (int)(originalWidth * percent);
                newHeight = (int)(originalHeight * percent);
            }
            else
            {
                newWidth = size.Width;
                newHeight = size.Height;
            }
            // A ratio that truncates a side to 0 pixels, such as a very wide source into a small
            // box, makes the Bitmap constructor throw.
            Image newImage = new Bitmap(newWidth, newHeight);
            using (Graphics graphicsHandle = Graphics.FromImage(newImage))
            {
                graphicsHandle.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphicsHandle.DrawImage(image, 0, 0, newWidth, newHeight);
            }

            // Same watermark rules as GetCroppedImage, also tested against the final output width.
            Graphics gPlot = Graphics.FromImage(newImage);
            //
            // Here, if it is demo version, draw the demo watermark
            //
            bool needShowWaterMark = true;
            string strWaterText;
            if (!CallKeyCodeDLL.gIsRegisterCache)
            {
                strWaterText = VideoItem.CST_PROGRAM_NAME + " Demo";
                needShowWaterMark = true;
            }
            else
            {
                strWaterText = Properties.Settings.Default.WaterMarkText;
                if (strWaterText.Length == 0)
                {
                    needShowWaterMark = false;
                }
                else
                {
                    needShowWaterMark = true;
                }
            }


            // Do we need to show the watermark
            if (newWidth >= 360)
            {
                // Show the watermark
                if (needShowWaterMark)
                {
                    int alpha = Properties.Settings.Default.WaterMarkOpacity * 255 / 100;
                    Color col = Properties.Settings.Default.WaterMarkColor;
                    Font font = Properties.Settings.Default.WaterMarkFont;

                    Brush brush = new SolidBrush(Color.FromArgb(alpha, col));
                    SizeF textSize = gPlot.MeasureString(strWaterText, font);
                    int x, y;
                    if (Properties.Settings.Default.WaterMarkPositionTop == true)
                    {
                        x = (int)(newWidth - textSize.Width) / 2;
                        y = (int)(textSize.Height / 2);
                    }
                    else
                    {
                        x = (int)(newWidth - textSize.Width) / 2;
                        y = (int)(newHeight - textSize.Height);
                    }
                    gPlot.DrawString(strWaterText, font, brush, new Point(x, y));
                    brush.Dispose();
                }
            }
            // Only the drawing surface is disposed; the returned bitmap belongs to the caller.
            gPlot.Dispose();
            
            return newImage;
        }

        /// <summary>
        /// Saves an image as a jpeg image, with the given quality
        /// </summary>
        /// <param name="path"></param>
        /// <param name="quality"></param>
        public static void SaveJpeg(string path, Image img, int quality)
        {
            // Encoder parameter for image quality
            if (quality < 0 || quality > 100)
            {
                // Quality is range-checked before any encoder objects are built, so an invalid
                // value writes nothing.
                throw new ArgumentOutOfRangeException("quality must be between 0 and 100.");
            }

            // Encoder parameter for image quality
            EncoderParameter qualityParam = new EncoderParameter(Encoder.Quality, (long)quality);
            // Jpeg image codec
            ImageCodecInfo jpegCodec = GetEncoderInfo("image/jpeg");

            // A one-entry parameter set carrying only the quality setting.
            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;
            img.Save(path, jpegCodec, encoderParams);
        }

        /// <summary>
        /// Returns the image codec with the given mime type
        /// </summary>        
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            // Get image codecs for all image formats
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();

            // Find the correct image codec
            for (int i = 0; i < codecs.Length; i++)
            {
                // Exact, case-sensitive comparison against each installed encoder's MIME type.
                if (codecs[i].MimeType == mimeType)
                {
                    return codecs[i];
                }
            }
            // Returned when no installed encoder matches the requested MIME type.
            return null;
        }
    }
}
