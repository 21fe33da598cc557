using System.Windows.Forms;

namespace Talvabex
{
    partial class WaveImage
    {
        /// <summary>
        /// Draws the preview of the checked sequences of test std (item tItem) in pic, after
        /// DrawTools has drawn the axes. Declared for its callers (pictureWave_Paint and
        /// pictureRunWave_Paint); the drawing itself is still to be written (issue 8).
        /// </summary>
        public void drawWave(PictureBox pic, PaintEventArgs e, int std, int tItem)
        {
        }
    }
}
