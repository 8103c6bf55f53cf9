/*
 * Pairs a user id string with an image in two public fields that the constructor fills as given.
 */
namespace NiconamaCommentViewer
{
    public class TwitterImageData
    {
        public string UserId;
        public System.Drawing.Image TwitterIcon;

        public TwitterImageData(string userId, System.Drawing.Image img)
        {
            this.UserId = userId;
            this.TwitterIcon = img;
        }
    }
}
