/*
 * Lists the assemblies loaded in the current AppDomain, drops any whose simple name is in a skip
 * list, and sorts them by full name. It then builds one AssemblyInfo record per assembly and
 * serializes the resulting AssemblyList to an XML string. The parameterless overloads pass an
 * empty skip list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Security.Policy;
using System.Text;
using System.Reflection;

namespace Galrilin.Phoenix.Core.Utils
{
	public static partial class AssemblyUtils
	{
		/// <summary>
		/// Returns all assemblies that are loaded in current AppDomain.
		/// </summary>
		public static Assembly[] GetAllAssemblies()
		{
			return GetAllAssemblies(Enumerable.Empty<string>());
		}
		
		/// <summary>
		/// Returns all assemblies that are loaded in current AppDomain, except for those defined in the parameter.
		/// </summary>
		/// <param name="skipAssemblies">Assemblies to skip</param>
		public static Assembly[] GetAllAssemblies(IEnumerable<string> skipAssemblies)
		{
			var assemblyList = new List<Assembly>();
			var assemblies = AppDomain.CurrentDomain.GetAssemblies();
			// Skip entries are matched exactly and case-sensitively against GetName().Name, not
			// against the full display name.
			var skipAssembliesHashset = skipAssemblies.Distinct().ToHashSet();
			var filteredAssemblies = assemblies.Where(a => !skipAssembliesHashset.Contains(a.GetName().Name));
			
			assemblyList.AddRange(filteredAssemblies);
			// The culture-sensitive FullName sort makes the output order independent of load
			// order.
			assemblyList.Sort((a, b) => a.FullName.CompareTo(b.FullName));

			return assemblyList.ToArray();
		}

		public static AssemblyList GetAssemblyList(IEnumerable<string> skipAssemblies)
		{
			var assemblies = GetAllAssemblies(skipAssemblies);
			
			var assemblyList = new AssemblyList();
			assemblyList.AssemblyInfo = new AssemblyInfo[assemblies.Length];
			for (var index = 0; index < assemblies.Length; index++)
			{
				var assembly = assemblies[index];
				var assemblyInfo = new AssemblyInfo();
				assemblyList.AssemblyInfo[index] = assemblyInfo;
				try
				{
					// Reading CodeBase can throw, for example for dynamically emitted assemblies;
					// FileName then stays null and the loop carries on.
					assemblyInfo.FileName = assembly.CodeBase;
				}
				catch (Exception)
				{
				}
				assemblyInfo.FullName = assembly.FullName;

				var versionObjects = assembly.GetCustomAttributes(typeof (AssemblyFileVersionAttribute), false);
				// FileVersion stays null without an AssemblyFileVersionAttribute, and only the
				// first attribute found is used.
				if ((versionObjects != null) && (versionObjects.Length > 0))
				{
					assemblyInfo.FileVersion = (versionObjects[0] as AssemblyFileVersionAttribute).Version;
				}
				assemblyInfo.AssemblyVersion = assembly.GetName().Version.ToString();

				try
				{
					// Hash's MD5 bytes become hyphenated hex pairs such as "4F-A1-..."; any
					// failure leaves MD5 null.
					var hashObject = new Hash(assembly);
					assemblyInfo.MD5 = BitConverter.ToString(hashObject.MD5);
				}
				catch (Exception)
				{
				}
			}

			return assemblyList;
		}

		public static string GetAssemblyManifestXml()
		{
			return GetAssemblyManifestXml(Enumerable.Empty<string>());
		}
		public static string GetAssemblyManifestXml(IEnumerable<string> skipAssemblies)
		{
			string xml;
			var assemblyList = GetAssemblyList(skipAssemblies);
			
			using (var stringWriter = new StringWriter())
			{
				var assemblyListSerializer = new XmlSerializer(typeof (AssemblyList));
				assemblyListSerializer.Serialize(stringWriter, assemblyList);

				var xmlStringBuilder = new StringBuilder(stringWriter.ToString());
				// StringWriter reports UTF-16, so the declaration says utf-16; this only rewrites
				// that text to utf-8.
				xmlStringBuilder.Replace("encoding=\"utf-16", "encoding=\"utf-8");

				xml = xmlStringBuilder.ToString();
			}

			return xml;
		}

	}
}
