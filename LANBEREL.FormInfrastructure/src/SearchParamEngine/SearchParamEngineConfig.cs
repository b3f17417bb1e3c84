/*
 * Loads, from an embedded XML resource in the urn:groups namespace, settings that map a tax group
 * and parameter name to path strings. GetDefaultPathes reads the defaults section. GetAllPathes
 * joins those defaults with every group's paths. GetSpecialPathes picks the first group whose
 * type, form version and KND range all match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	[XmlRoot("ParamsEngineConfig", Namespace = "urn:groups")]
	[Serializable]
	public class SearchParamEngineConfig : ISearchParamEngineConfig
	{
		private SearchParamEngineConfig()
		{
			Groups = new Groups() { TaxGroups = new List<Group>()};
		}
		
		[XmlElement("Groups")]
		public Groups Groups { get; set; }

		[XmlElement("DefaultParamsPathes")]
		public DefaultParamsPathes DefaultParamsPathes { get; set; }


		public static SearchParamEngineConfig LoadFrom(string pathToConfig, Assembly assembly)
		{
			// If the resource name is not found, the result is this empty instance, with an empty
			// TaxGroups list and a null DefaultParamsPathes.
			var settings = new SearchParamEngineConfig();
			var config = assembly.GetManifestResourceStream(pathToConfig);
			if (config != null)
			{
				settings = Deserialize<SearchParamEngineConfig>(config);
			}
			return settings;
		}

		private static T Deserialize<T>(System.IO.Stream data) where T : class					
		{
					data.NotNull("Десериализуемый поток не может быть пустым");

						// CloseInput false leaves the stream open after reading.
						var readerSettings = new XmlReaderSettings { CloseInput = false };
			var reader = XmlReader.Create(data, readerSettings);
			var serializer = new XmlSerializer(typeof(T));
			return (T)serializer.Deserialize(reader);					
		}

		public IEnumerable<string> GetDefaultPathes(TaxGroupNames Group, TaxParamNames paramName)
		{
			// Only the first ParamName match across all groups with this name is used, in file
			// order.
			return this.DefaultParamsPathes.With(p => p.DefaultGroups)
				.With(g => g.Where(gr =>
				{
					return gr.GroupName == Group.GetStringValueFrom();
				}))
				.With(gs => gs.SelectMany(x => x.DefaultParamGroups))
				.With(p => p.Where(y =>
				{
					return y.ParamName == paramName.GetStringValueFrom();
				}))
				.With(ps => ps.FirstOrDefault())
				.With(z => z.DefaultPathes.Select(d => d.Value));
		}

		public IEnumerable<string> GetAllPathes(TaxGroupNames Group, TaxParamNames paramName)
		{
			// Can be null, in which case it is treated as an empty sequence below.
			var onWay = GetDefaultPathes(Group, paramName);

			IEnumerable<string> pathes = new List<string>();
			foreach (var gr in this.Groups.TaxGroups)
			{
				// Paths come from every group, whatever its type, KND range or form version.
				pathes = pathes.Union(gr.Params.Pathes.Where(e => e.Name == paramName.GetStringValueFrom()).Select(p => p.Path));
			}

			// Defaults come first, and Union drops repeats: defaults {a, b} with group paths {b,
			// c} give a, b, c.
			return (onWay ?? Enumerable.Empty<string>()).Union(pathes);
		}

		public IEnumerable<string> GetSpecialPathes(object knd, object formVersion, TaxGroupNames Group, TaxParamNames paramName)
		{
			// Replacing commas lets a version printed as "5,01" under a comma-decimal culture
			// match VerForm "5.01".
			var verForm = Convert.ToString(formVersion).Replace(',', '.');
			int _knd = Convert.ToInt32(knd);
			var groups = this.Groups.TaxGroups.Where(g => g.Type == Group.GetStringValueFrom())
				.Where(g => g.KndRanges.VerForm == verForm)
				.Where(g=>g.KndRanges.Ranges.Any(r=> 
				 	{
						// Both ends are inclusive: with Start 100 and End 199, KND values 100 and
						// 199 match, but 200 does not.
						return  _knd >= r.Start  && ! ( _knd > r.End );
					}));
			if (groups.Count() == 0) {
				return null;
			}

			// Only the first matching group counts. Null, not an empty list, means no group or no
			// path matched.
			var paramsForDefaultGroup = groups.First().Params.Pathes
				.Where(p => p.Name == paramName.GetStringValueFrom())
				.Select(p => p.Path).ToList();

			if (paramsForDefaultGroup.Count() == 0) {
				return null;
			}

			return paramsForDefaultGroup;
		}
	}
}
