/*
 * Describes a default template for an object type, read from a file path or from PKS source
 * information, as TemplateSource selects.
 */
namespace Galrilin.Phoenix.Core.Configuration.Templates
{
    public interface IDefaultTemplate
    {
        /// <summary>
        /// The Obsolete attribute makes the compiler warn on every use of this member; ObjectType
        /// is the named replacement.
        /// </summary>
        [System.Obsolete("Use ObjectType")]
        string ExecutableTypeName { get; }

        string ObjectType { get; set; }

        DefaultTemplateSourceType TemplateSource { get; set; }

        string DefaultTemplatePath { get; set; }

        IPKSSourceInformation PKSSourceInformation { get; set; }

        string DisplayLabel { get; }
    }
}
