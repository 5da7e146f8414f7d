/*
 * Plain data row for one diagnostic entry; DiagnosticViewModel orders rows by Id.
 */
namespace Plugin.MtsPremium.App.Wpf.Model
{
    public class DiagnosticDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsError { get; set; }
    }
}
