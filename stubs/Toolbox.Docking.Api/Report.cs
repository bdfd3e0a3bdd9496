// Stand-in for the host program's API (not available): only the members the add-in and its host use.
namespace Toolbox.Docking.Api.Report
{
    public class TbObjectAboutTextPair
    {
        public TbObjectAboutTextPair(string caption, string text)
        {
            Caption = caption;
            Text = text;
        }

        public string Caption { get; }
        public string Text { get; }
    }
}
