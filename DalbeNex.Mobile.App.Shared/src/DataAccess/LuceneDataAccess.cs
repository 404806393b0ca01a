/*
 * Stores and reads model objects in Lucene indices as JSON documents. Each document carries a
 * unique key field of the form "TypeName|id", a type field holding the type name, the full JSON,
 * and one field per property marked LuceneIndexed. InsertOrReplace writes through an index writer;
 * the Get and GetAll methods query a reader by key or by type and deserialize the stored JSON back
 * into T.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Oblanor.Storage.Index.Api;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.App.Shared.Helper;
using Xamarin.Forms;
using DalbeNex.Mobile.App.Shared.Interfaces;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	public static class LuceneDataAccess
	{
		private const string C_fieldIdUniqueIdentifier = "uniqueIdentifier";
		private const string C_fieldIdType = "type";
		private const string C_fieldIdJson = "json";

		/// <summary>
		/// The property marked LuceneUniqueIdentifier supplies the id; passing json skips
		/// serializing the item again. With autoCommit false the caller can batch several writes
		/// and commit once.
		/// </summary>
		internal static void InsertOrReplace(this ILuceneIndexWriter indexWriter, object item, bool autoCommit = true, string json = null)
		{
			var primaryKey = ResolvePrimaryKey(item);

			var term = CreateTerm(item.GetType().Name, primaryKey);
			var document = indexWriter.CreateOrUpdate(term);
			document.SetValue(LuceneFieldFlags.Stored, C_fieldIdJson, json ?? JsonConvert.SerializeObject(item));
			// Stored unanalyzed so the exact-match type filters in Get and GetAll can find it.
			document.SetValue(LuceneFieldFlags.NotAnalyzedNoNorms, C_fieldIdType, item.GetType().Name);
			var reflection = DependencyService.Get<I_Reflection>();
			foreach (var propertyInfo in reflection.GetAttributedPropertyValues<LuceneIndexed>(item))
			{
				var strValue = ResolveLuceneStringValue(propertyInfo);
				if (!string.IsNullOrWhiteSpace(strValue))
				{
					// Only the first LuceneIndexed attribute on the property decides whether its
					// text is analyzed.
					var luceneFlags = propertyInfo.Attributes.First().Analyzed ? LuceneFieldFlags.AnalyzedNoNorms : LuceneFieldFlags.NotAnalyzedNoNorms;
					document.SetValue(luceneFlags, propertyInfo.Name, strValue);
				}
				else
				{
					// A null or blank value removes the field instead of storing an empty one.
					document.RemoveField(propertyInfo.Name);
				}
			}
			if (autoCommit)
			{
				indexWriter.Commit();
			}
		}

		internal static T Get<T>(this ILuceneIndexReader reader, string uniqueIdentifier) where T : class, new()
		{
			// For T named Exhibitor and id 42 the field is matched against "Exhibitor|42", the
			// same key InsertOrReplace writes.
			var clause = new QueryCompareClause(C_fieldIdUniqueIdentifier, QueryCompareOperator.Equal, CreatePrimaryKey(typeof(T).Name, uniqueIdentifier));

			var docs = reader.QueryDocuments(clause);

			if (docs.Count > 0)
			{
				// More than one hit is only logged; the first document is still returned.
				if (docs.Count > 1)
					DebugWriter.WriteError("Multiple docments found in Lucene index with type name '{0}' and unique identifier '{1}'.", typeof(T).Name, uniqueIdentifier);
				return JsonConvert.DeserializeObject<T>(docs[0].GetValue(C_fieldIdJson));
			}
			return null;
		}

		internal static void Delete(ILuceneIndexWriter indexWriter, System.Type type, string uniqueIdentifier, bool autoCommit = true)
		{
			Delete(indexWriter, type.Name, uniqueIdentifier, autoCommit);
		}
		internal static void Delete(ILuceneIndexWriter indexWriter, string itemTypeName, string uniqueIdentifier, bool autoCommit = true)
		{
			indexWriter.DeleteDocument(CreateTerm(itemTypeName, uniqueIdentifier));
			if (autoCommit)
				indexWriter.Commit();
		}

		/// <summary>
		/// The caller's clause is ANDed with a type match, so documents of other types in the same
		/// index are not deserialized as T. Deserialization is deferred until the result is
		/// enumerated.
		/// </summary>
		internal static IEnumerable<T> Get<T>(ILuceneIndexReader reader, QueryClause clause)
		{
			var typeClause = new QueryGroupClause(QueryGroupOperator.And);
			typeClause.Clauses.Add(clause);
			typeClause.Clauses.Add(new QueryCompareClause(C_fieldIdType, QueryCompareOperator.Equal, typeof(T).Name));
			return reader.QueryDocuments(typeClause).Select(d => JsonConvert.DeserializeObject<T>(d.GetValue(C_fieldIdJson)));
		}

		internal static IEnumerable<T> GetAll<T>(ILuceneIndexReader reader)
		{
			var clause = new QueryCompareClause(C_fieldIdType, QueryCompareOperator.Equal, typeof(T).Name);
			return reader.QueryDocuments(clause).Select(d => JsonConvert.DeserializeObject<T>(d.GetValue(C_fieldIdJson)));
		}

		/// <summary>
		/// Uses the first value returned for LuceneUniqueIdentifier and converts it to text with
		/// ToString.
		/// </summary>
		private static string ResolvePrimaryKey(object item)
		{
			var reflection = DependencyService.Get<I_Reflection>();
			return reflection.GetAttributedPropertyValues<LuceneUniqueIdentifier>(item)[0].Value.ToString();
		}

		/// <summary>
		/// Strings pass through unchanged; float, double, int and long become NumericUtils
		/// prefix-coded strings. Any other property type throws InvalidOperationException.
		/// </summary>
		private static string ResolveLuceneStringValue(PropertyInfoSlim<LuceneIndexed> propertyInfo)
		{
			if (propertyInfo.Type == typeof(string))
				return propertyInfo.Value as string;
			if (propertyInfo.Type == typeof(float))
				return NumericUtils.FloatToPrefixCoded((float)propertyInfo.Value);
			if (propertyInfo.Type == typeof(double))
				return NumericUtils.DoubleToPrefixCoded((double)propertyInfo.Value);
			if (propertyInfo.Type == typeof(int))
				return NumericUtils.IntToPrefixCoded((int)propertyInfo.Value);
			if (propertyInfo.Type == typeof(long))
				return NumericUtils.LongToPrefixCoded((long)propertyInfo.Value);
			throw new System.InvalidOperationException(string.Format("Type '{0}' is unexpected for Lucene value conversion.", propertyInfo.Type.Name));
		}

		private static LuceneTerm CreateTerm(string itemTypeName, string uniqueIdentifier)
		{
			return new LuceneTerm(C_fieldIdUniqueIdentifier, CreatePrimaryKey(itemTypeName, uniqueIdentifier));
		}
		private static string CreatePrimaryKey(string itemTypeName, string uniqueIdentifier)
		{
			return itemTypeName + "|" + uniqueIdentifier;
		}
	}
}
