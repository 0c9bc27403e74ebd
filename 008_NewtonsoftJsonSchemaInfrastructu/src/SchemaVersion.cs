/*
 * Names JSON Schema drafts 3 and 4, plus an Unknown value.
 */
namespace Newtonsoft.Json.Schema.Infrastructure
{
    enum SchemaVersion
    {
        /// <summary>
        /// As the first member it is zero, so the default value.
        /// </summary>
        Unknown,
        Draft3,
        Draft4
    }
}
