/*
 * Cycles through the frames of a multi-frame image on a timer, raising FrameChange with the new
 * frame index, and can also copy every frame into an ImageList.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace CSharpAPI5.Utils
{
    public class ImageAnimator
    {

        private Image original;
        private FrameDimension frameDimension;
        private int frameIndex = 0;
        private int frameCount = 0;
        public delegate void FrameChangedHandler(object sender, FrameDimension fdimension, int framindex);
        public event FrameChangedHandler FrameChange;
        private System.Timers.Timer timer = new System.Timers.Timer();
        public System.Object Control { get; set; }
        public Int32 Interval { get; set; }

        public ImageAnimator(Image original)
        {//YOU BETTER START THIS ANIMATION WHEN THE IMAGE IS FULLY LOADED
            this.original = original;
            // Only the first frame dimension is used for counting and selecting frames.
            frameDimension = new FrameDimension(original.FrameDimensionsList[0]);
            frameCount = original.GetFrameCount(frameDimension);
            // Default interval in milliseconds; Start reads it, so changes after Start have no
            // effect until Start is called again.
            Interval = 100;
        }
        //PREPARE IMAGES
        public System.Windows.Forms.ImageList PrepareImages()
        {
            System.Windows.Forms.ImageList imgLst = new System.Windows.Forms.ImageList();
            try
            {
                for (int i = 0; i < frameCount; i++)
                {
                    original.SelectActiveFrame(frameDimension, i);
                    // SelectActiveFrame changes the shared image, so each frame is cloned before
                    // the next one is selected; on failure the frames collected so far are
                    // returned.
                    imgLst.Images.Add(((Image)original.Clone()));
                }
            }
            catch (Exception ex) { Utilities.Exc(ex); }
            return imgLst;
        }
        //START ANIMATION, MANUALLY YOU CAN CONTROL INTERVAL IN WHICH FRAMES RELOADED
        public void Start()
        {
            if (frameCount > 0)
            {
                // A new timer is created on every call; Stop disposes only the one currently held.
                timer = new System.Timers.Timer();
                timer.Interval = Interval;
                timer.Enabled = true;
                timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
                timer.Start();
            }
        }
        //STOP ANIMATION
        public void Stop()
        {
            timer.Enabled = false;
            timer.Stop();
            timer.Dispose();
        }

        /// <summary>
        /// Runs on a thread-pool thread, so FrameChange handlers must marshal to the UI thread
        /// themselves. Indexes wrap, e.g. with 4 frames: 1, 2, 3, 0, 1, so the first event reports
        /// frame 1.
        /// </summary>
        private void timer_Elapsed(System.Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (++frameIndex == frameCount)
                {
                    frameIndex = 0;
                }
                if (FrameChange != null)
                    FrameChange(this, frameDimension, frameIndex);
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }
    }
}
