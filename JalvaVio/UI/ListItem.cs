/*
 * Pairs display text with any tag object, and ToString returns Text, so list controls show the
 * text.
 */
namespace JalvaVio.UI
{
    public class ListItem
    {
        public string Text { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
