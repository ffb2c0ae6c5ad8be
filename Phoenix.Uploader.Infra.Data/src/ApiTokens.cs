/*
 * Plain holder for two token strings and a numeric validity value, with no behaviour.
 */
namespace Phoenix.Uploader.Infra.Data
{
    internal sealed class ApiTokens
    {
        public string TokenCore { get; set; }
        public long ValidAt { get; set; }
        public string TokenConfigure { get; set; }

        public ApiTokens() { }
    }
}
