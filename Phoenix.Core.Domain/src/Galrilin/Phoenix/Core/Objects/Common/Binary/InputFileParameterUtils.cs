/*
 * Manages a provider's list of optional "Input File N" binary parameters. It can resize that list,
 * write each mapped file into a folder, and check that each parameter has both an object and a
 * file name. It also builds the parameter group for the provider.
 */
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Common.Binary
{
    public class InputFileParameterUtils
	{
	    public static ResourceString ADDITIONAL_INPUT_FILES_CAPTION = ResourceString.FromLiteral("Additional Input Files");

        /// <summary>
        /// Method to create the additional file parameter group and add it to the executable passed.
        /// </summary>
        /// <param name="obj"></param>
        public static ParameterGroup GetAdditionalFileParameterGroup(IInputFileParameterProvider obj)
        {
            // The group uses the provider's Id and accepts IObject. Every call adds another group
            // to ParameterGroups.
            var pg = new ParameterGroup(obj.Id, ADDITIONAL_INPUT_FILES_CAPTION, new[] {typeof (IObject)} );
            obj.ParameterGroups.Add(pg);
            return pg;
        }

        public static void SetupAdditionalInputFiles(IInputFileParameterProvider obj, int numFileInputs)
        {
            // Removes from the end until the count reaches numFileInputs. For example, 5 existing
            // and a target of 3 removes index 4, then index 3. A negative target empties the list.
            for (int i = obj.AdditionalInputFileParameters.Count; i > numFileInputs; i--)
            {
                obj.AdditionalInputFileParameters.RemoveAt(i - 1);
            }

            // New entries are numbered from their position. For example, 3 existing and a target
            // of 5 add "Input File 4" and "Input File 5", both optional.
            for (int i = obj.AdditionalInputFileParameters.Count; i < numFileInputs; i++)
            {
                BinaryObjectParameter p = new BinaryObjectParameter(ResourceString.FromLiteral("Input File " + (i + 1).ToString()), obj.Id);
                p.Required = false;
                obj.AdditionalInputFileParameters.Add(p);
            }
        }

        /// <summary>
        /// Extracts the file parameters and writes the contents to the specified folder.
        /// </summary>
        /// <param name="folder">The destination folder for the file contents.</param>
        public static void WriteAdditionalFileInputs(IInputFileParameterProvider obj, string folder)
        {
            // Parameters are written in list order. An exception from StreamToFile stops the
            // remaining writes.
            foreach (IParameter parameter in obj.AdditionalInputFileParameters)
            {
                if (parameter is IBinaryObjectParameter)
                {
                    ((IBinaryObjectParameter)parameter).StreamToFile(folder);
                }
            }
        }

        public static List<ValidationResult> ValidateParameters(IInputFileParameterProvider obj)
        {
            List<ValidationResult> result = new List<ValidationResult>();
            foreach (IParameter param in obj.AdditionalInputFileParameters)
            {
                // Parameters that are not binary are skipped. A binary one missing both its object
                // and its file name produces two messages.
                if (param is IBinaryObjectParameter) {
                    IBinaryObjectParameter fileParam = (IBinaryObjectParameter) param;
                    if (fileParam.GetMappedObject() == null) {
                        ValidationResult validationItem = new ValidationResult(ResourceString.FromLiteral(string.Format("{0} has not been specified.", param.Caption)));
                        result.Add(validationItem);
                    }

                    if ((fileParam.Filename == null) || (fileParam.Filename.Equals(string.Empty)))
                    {
                        ValidationResult validationItem = new ValidationResult(ResourceString.FromLiteral(string.Format("No file name has been specified for {0}.", param.Caption)));
                        result.Add(validationItem);
                    }
                }
            }
            // An empty list means every file parameter passed validation.
            return result;
        }
	}
}
