/*
 * Declares the service for most data work on workbooks and worksheets: creating, loading and
 * saving them; combining them by merge, join, append, stack, pivot, cross product, filter, rank
 * and enumerate; converting units; and evaluating expressions. It also keeps registries for
 * file-format handlers, transformations, functions, units and mapping contexts. Results come in
 * two shapes: methods that return an IWorksheet or IWorkbook, and void methods that fill or change
 * one the caller passes in. Properties expose ActiveWorkbook, the transformation list and two
 * in-memory limits; everything else goes through methods, and most registries go through
 * Register/Unregister pairs. Each overload that takes array parameters is marked Obsolete and has
 * a List or IList twin.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Data.Expressions;
using Galrilin.Phoenix.Core.Data.Mapping;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Data.Transformation;

namespace Galrilin.Phoenix.Core.Data
{
    /// <summary>
    /// Inherits IService, so an implementation must meet that contract as well; changing any
    /// signature below breaks every implementer and caller at compile time.
    /// </summary>
    public interface IDataService : IService
    {
        /// <summary>
        /// The parameterless CreateWorkbook and the bool overload are separate members, so the
        /// interface does not tie the parameterless form to either CreateWorkbook(true) or
        /// CreateWorkbook(false).
        /// </summary>
        IWorkbook CreateWorkbook();
        IWorkbook CreateWorkbook(bool includeDefaultSheet);
        IWorksheet CreateWorksheet();
        /// <summary>
        /// The caller supplies the new sheet's identity here, unlike the parameterless form;
        /// IMultipleWorksheetProvider.Contains also looks sheets up by Guid.
        /// </summary>
        IWorksheet CreateWorksheet(Guid id);
        void SaveWorkbook(IWorkbook workbook);
        void SaveWorkbook(IWorkbook workbook, string fileName);

        /// <summary>
        /// Read-write, so it is state shared by every caller of the service: one caller setting it
        /// changes what the next one reads.
        /// </summary>
        IWorkbook ActiveWorkbook { get; set; }

        /// <summary>
        /// The three new-column names are all strings in a fixed order (stack, value, unit), and
        /// stackColumns and carryColumns are both List&lt;IColumn&gt;. Swapped arguments therefore
        /// compile without complaint.
        /// </summary>
        IWorksheet StackWorksheet(IWorksheet source, List<IColumn> stackColumns, List<IColumn> carryColumns, string newStackColumnName, string newValueColumnName, string newUnitColumnName, bool includeUnits);

        /// <summary>
        /// These load and save members have the same parameter and return shapes as
        /// IFileFormatHandler's LoadFile, LoadWorkbookFromFile, LoadWorksheetFromFile and SaveFile.
        /// Each load comes as a returning form and as a void form that fills a workbook or
        /// worksheet the caller already holds.
        /// </summary>
        IObject LoadFile(string fileName);
        IWorkbook LoadWorkbook(string fileName);
        void LoadWorkbook(IWorkbook workbook, string fileName);
        IWorksheet LoadWorksheet(string fileName);
        IWorksheet LoadWorksheetAdvanced(string fileName);
        void LoadWorksheet(IWorksheet worksheet, string fileName);
        IWorksheet LoadAsciiFileToWorksheet(AsciiFileLoadProperties asciiFileProperties);
        /// <summary>
        /// When a call goes through IDataService, the default false for needUpdateProperties comes
        /// from this declaration. A different default written on the implementing method applies
        /// only to calls made through the concrete type.
        /// </summary>
        void LoadAsciiFileToWorksheet(IWorksheet worksheet, AsciiFileLoadProperties asciiFileProperties, bool needUpdateProperties = false);

        /// <summary>
        /// Handlers are registered per file extension, so a handler serving several formats needs
        /// one call per extension. Unregistering takes both the handler and the extension string.
        /// </summary>
        void RegisterFileFormatHandler(IFileFormatHandler handler, string fileExtension);
        void UnregisterFileFormatHandler(IFileFormatHandler handler, string fileExtension);
        bool HasFileFormatHandler(string fileExtension);

        IWorksheet QuickLoadCSV(string file);

        /// <summary>
        /// The best-fit members take different inputs. DetermineBestFitColumn and
        /// UpdateBestFitColumnData take a worksheet and a context string. The Register/Unregister
        /// pair takes a context, a column name and a Type, with no worksheet.
        /// RemoveBestFitColumnData takes only a worksheet, and ResetBestFitColumnData takes
        /// nothing.
        /// </summary>
        IColumn DetermineBestFitColumn(IWorksheet worksheet, string context);
        /// <summary>
        /// An Obsolete attribute with only a message produces a compiler warning, and the method
        /// still runs. A string[] argument can bind only to this overload. A bare null as the third
        /// argument is ambiguous between this overload and the List&lt;string&gt; one, so it needs
        /// a cast.
        /// </summary>
        [Obsolete("Use the method that accepts generics.")]
        IColumn DetermineBestFitColumn(IWorksheet worksheet, string context, string[] excludedColumnNames);
        IColumn DetermineBestFitColumn(IWorksheet worksheet, string context, List<string> excludedColumnNames);
        void RegisterInitialBestFitColumnData(string context, string columnName, Type dataType);
        void UnregisterInitialBestFitColumnData(string context, string columnName, Type dataType);
        void UpdateBestFitColumnData(IWorksheet worksheet, string context, IColumn column);
        void RemoveBestFitColumnData(IWorksheet worksheet);
        void ResetBestFitColumnData();

        /// <summary>
        /// Only this MergeOptions form returns a worksheet; every positional MergeWorksheets
        /// overload returns void and writes into a destination the caller supplies.
        /// MergeIntoNewWorksheet offers the same positional shapes with a return value.
        /// </summary>
        IWorksheet MergeWorksheets(MergeOptions options);

		void MergeWorksheets(IWorksheet destinationWorksheet, IWorksheet sourceWorksheet);
        /// <summary>
        /// Start indexes are plain ints, and the interface states no base or range for them, so it
        /// does not say whether 0 or 1 is the first column.
        /// </summary>
        void MergeWorksheets(IWorksheet destinationWorksheet, IWorksheet sourceWorksheet, int destinationColumnStartIndex);
        void MergeWorksheets(IWorksheet destinationWorksheet, IWorksheet sourceWorksheet, int destinationColumnStartIndex, int sourceColumnStartIndex);
        /// <summary>
        /// The int[] and List&lt;int&gt; overloads differ only in collection type.
        /// MergeWorksheets(d, s, null) therefore does not compile without a cast, and an int[]
        /// argument binds to this Obsolete form.
        /// </summary>
        [Obsolete("Use the method that accepts generics.")]
        void MergeWorksheets(IWorksheet destinationWorksheet, IWorksheet sourceWorksheet, int[] destinationIgnoreColumns);
        void MergeWorksheets(IWorksheet destinationWorksheet, IWorksheet sourceWorksheet, List<int> destinationIgnoreColumns);
        [Obsolete("Use the method that accepts generics.")]
        void MergeWorksheets(IWorksheet destinationWorksheet, IWorksheet sourceWorksheet, int[] destinationIgnoreColumns, int[] sourceIgnoreColumns);
        void MergeWorksheets(IWorksheet destinationWorksheet, IWorksheet sourceWorksheet, List<int> destinationIgnoreColumns, List<int> sourceIgnoreColumns);

        /// <summary>
        /// The …1 parameters go with sourceWorksheet1 and the …2 parameters with sourceWorksheet2
        /// by name only. All of them are int or List&lt;int&gt;, so the compiler cannot catch a
        /// swap.
        /// </summary>
        IWorksheet MergeIntoNewWorksheet(IWorksheet sourceWorksheet1, IWorksheet sourceWorksheet2);
        IWorksheet MergeIntoNewWorksheet(IWorksheet sourceWorksheet1, IWorksheet sourceWorksheet2, int sourceColumnStartIndex1);
        IWorksheet MergeIntoNewWorksheet(IWorksheet sourceWorksheet1, IWorksheet sourceWorksheet2, int sourceColumnStartIndex1, int sourceColumnStartIndex2);
        [Obsolete("Use the method that accepts generics.")]
        IWorksheet MergeIntoNewWorksheet(IWorksheet sourceWorksheet1, IWorksheet sourceWorksheet2, int[] sourceIgnoreColumns1);
        IWorksheet MergeIntoNewWorksheet(IWorksheet sourceWorksheet1, IWorksheet sourceWorksheet2, List<int> sourceIgnoreColumns1);
        [Obsolete("Use the method that accepts generics.")]
        IWorksheet MergeIntoNewWorksheet(IWorksheet sourceWorksheet1, IWorksheet sourceWorksheet2, int[] sourceIgnoreColumns1, int[] sourceIgnoreColumns2);
        IWorksheet MergeIntoNewWorksheet(IWorksheet sourceWorksheet1, IWorksheet sourceWorksheet2, List<int> sourceIgnoreColumns1, List<int> sourceIgnoreColumns2);

        /// <summary>
        /// Key columns can be given as IColumn, Guid id or string name, each with or without
        /// included-column lists, besides the JoinOptions form. An IColumn[] argument binds to this
        /// Obsolete overload rather than the IList&lt;IColumn&gt; one, because an exact array match
        /// beats the array's conversion to IList.
        /// </summary>
        [Obsolete("Use the method that accepts generics.")]
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, IColumn[] source1KeyColumns, IColumn[] source2KeyColumns);
        IWorksheet JoinWorksheets(JoinOptions options);
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, IList<IColumn> source1KeyColumns, IList<IColumn> source2KeyColumns);
        [Obsolete("Use the method that accepts generics.")]
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, Guid[] source1KeyColumnIds, Guid[] source2KeyColumnIds);
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, IList<Guid> source1KeyColumnIds, IList<Guid> source2KeyColumnIds);
        [Obsolete("Use the method that accepts generics.")]
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, string[] source1KeyColumnNames, string[] source2KeyColumnNames);
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, IList<string> source1KeyColumnNames, IList<string> source2KeyColumnNames);
        [Obsolete("Use the method that accepts generics.")]
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, IColumn[] source1KeyColumns, IColumn[] source2KeyColumns, IColumn[] source1IncludedColumns, IColumn[] source2IncludedColumns);
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, IList<IColumn> source1KeyColumns, IList<IColumn> source2KeyColumns, IList<IColumn> source1IncludedColumns, IList<IColumn> source2IncludedColumns);
        [Obsolete("Use the method that accepts generics.")]
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, Guid[] source1KeyColumnIds, Guid[] source2KeyColumnIds, Guid[] source1IncludedColumnIds, Guid[] source2IncludedColumnIds);
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, IList<Guid> source1KeyColumnIds, IList<Guid> source2KeyColumnIds, IList<Guid> source1IncludedColumnIds, IList<Guid> source2IncludedColumnIds);
        [Obsolete("Use the method that accepts generics.")]
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, string[] source1KeyColumnNames, string[] source2KeyColumnNames, string[] source1IncludedColumnNames, string[] source2IncludedColumnNames);
        /// <summary>
        /// Key lists and included lists share one type, so only the caller keeps the order: source1
        /// keys, source2 keys, source1 included, source2 included.
        /// </summary>
        IWorksheet JoinWorksheets(IWorksheet source1, IWorksheet source2, IList<string> source1KeyColumnNames, IList<string> source2KeyColumnNames, IList<string> source1IncludedColumnNames, IList<string> source2IncludedColumnNames);

        [Obsolete("Use the method that accepts generics.")]
        void ValidateForJoin(IWorksheet source1, IWorksheet source2, string[] source1KeyColumnNames, string[] source2KeyColumnNames, string[] source1IncludedColumnNames, string[] source2IncludedColumnNames);
        /// <summary>
        /// Takes exactly the arguments of the six-list string JoinWorksheets overload, so a caller
        /// can pass the same four lists to both; it returns void.
        /// </summary>
        void ValidateForJoin(IWorksheet source1, IWorksheet source2, IList<string> source1KeyColumnNames, IList<string> source2KeyColumnNames, IList<string> source1IncludedColumnNames, IList<string> source2IncludedColumnNames);

        /// <summary>
        /// AppendWorksheet changes the destination and returns nothing, and its include lists are
        /// column names only. AppendToNewWorksheet returns an IWorksheet and also accepts IColumn
        /// lists.
        /// </summary>
        void AppendWorksheet(IWorksheet destination, IWorksheet source);
        void AppendWorksheet(IWorksheet destination, IWorksheet source, IList<string> sourceIncludeColumns);
        /// <summary>
        /// The source-info column takes three arguments together: a flag, a column name and a
        /// value. No overload takes the name without the value.
        /// </summary>
        void AppendWorksheet(IWorksheet destination, IWorksheet source, IList<string> sourceIncludeColumns, bool includeSourceInfo, string sourceInfoColumnName, string sourceInfo);
        void AppendWorksheet(IWorksheet destination, IWorksheet source, string sourceFilter, bool respectExistingFilter);
        void AppendWorksheet(IWorksheet destination, IWorksheet source, IList<string> sourceIncludeColumns, string sourceFilter, bool respectExistingFilter);
        /// <summary>
        /// A single include list always belongs to worksheet2; worksheet1IncludeColumns appears
        /// only alongside worksheet2IncludeColumns. A null passed for a list is ambiguous between
        /// the IList&lt;string&gt; and IList&lt;IColumn&gt; forms.
        /// </summary>
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, bool createSourceInfoColumn);
        /// <summary>
        /// Filters come in worksheet1, worksheet2 order. A lone filter always belongs to worksheet2
        /// and appears only together with a worksheet2 include list.
        /// </summary>
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, string worksheet1Filter, string worksheet2Filter, bool respectExistingFilters);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, bool createSourceInfoColumn, string worksheet1Filter, string worksheet2Filter, bool respectExistingFilters);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<string> worksheet1IncludeColumns, IList<string> worksheet2IncludeColumns);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<string> worksheet1IncludeColumns, IList<string> worksheet2IncludeColumns , string worksheet1Filter, string worksheet2Filter, bool respectExistingFilters);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<string> worksheet1IncludeColumns, IList<string> worksheet2IncludeColumns, bool createSourceInfoColumn);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<string> worksheet1IncludeColumns, IList<string> worksheet2IncludeColumns, bool createSourceInfoColumn, string worksheet1Filter, string worksheet2Filter, bool respectExistingFilters);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<string> worksheet2IncludeColumns);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<string> worksheet2IncludeColumns, bool createSourceInfoColumn);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<string> worksheet2IncludeColumns, string worksheet2Filter, bool respectExistingFilters);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<string> worksheet2IncludeColumns, bool createSourceInfoColumn, string worksheet2Filter, bool respectExistingFilters);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<IColumn> worksheet1IncludeColumns, IList<IColumn> worksheet2IncludeColumns);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<IColumn> worksheet1IncludeColumns, IList<IColumn> worksheet2IncludeColumns, bool createSourceInfoColumn);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<IColumn> worksheet1IncludeColumns, IList<IColumn> worksheet2IncludeColumns, string worksheet1Filter, string worksheet2Filter, bool respectExistingFilters);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<IColumn> worksheet1IncludeColumns, IList<IColumn> worksheet2IncludeColumns, bool createSourceInfoColumn, string worksheet1Filter, string worksheet2Filter, bool respectExistingFilters);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<IColumn> worksheet2IncludeColumns);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<IColumn> worksheet2IncludeColumns, bool createSourceInfoColumn);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<IColumn> worksheet2IncludeColumns, string worksheet2Filter, bool respectExistingFilters);
        IWorksheet AppendToNewWorksheet(IWorksheet worksheet1, IWorksheet worksheet2, IList<IColumn> worksheet2IncludeColumns, bool createSourceInfoColumn, string worksheet2Filter, bool respectExistingFilters);

        /// <summary>
        /// Registration takes a Type, while lookup takes a Guid typeId. The Transformations
        /// property returns an array, which callers cannot grow, so new entries go through
        /// RegisterTransformation.
        /// </summary>
        void RegisterTransformation(Type transformationType);
        void UnregisterTransformation(Type transformationType);
        ITransformation[] Transformations { get; }
        ITransformation GetTransformationByTypeId(Guid typeId);

        /// <summary>
        /// Each pivot overload has an IColumn form and a string-name form with the same positions.
        /// The id, carry-over and attribute lists share one IEnumerable type, so only their
        /// position fixes their meaning.
        /// </summary>
        IWorksheet PivotWorksheet(IWorksheet worksheet, IColumn pivotKeyColumn, IColumn pivotValueColumn, IColumn unitColumn, IEnumerable<IColumn> idColumns);
        IWorksheet PivotWorksheet(IWorksheet worksheet, string pivotKeyColumnName, string pivotValueColumnName, string unitColumnName, IEnumerable<string> idColumnNames);
        IWorksheet PivotWorksheet(IWorksheet worksheet, IColumn pivotKeyColumn, IColumn pivotValueColumn, IColumn unitColumn, IEnumerable<IColumn> idColumns, IEnumerable<IColumn> carryOverColumns);
        IWorksheet PivotWorksheet(IWorksheet worksheet, string pivotKeyColumnName, string pivotValueColumnName, string unitColumnName, IEnumerable<string> idColumnNames, IEnumerable<string> carryOverColumnNames);
        IWorksheet PivotWorksheet(IWorksheet worksheet, IColumn pivotKeyColumn, IColumn pivotValueColumn, IColumn unitColumn, IEnumerable<IColumn> idColumns, IEnumerable<IColumn> carryOverColumns, IEnumerable<IColumn> attributeColumns);
        IWorksheet PivotWorksheet(IWorksheet worksheet, string pivotKeyColumnName, string pivotValueColumnName, string unitColumnName, IEnumerable<string> idColumnNames, IEnumerable<string> carryOverColumnNames, IEnumerable<string> attributeColumnNames);

        /// <summary>
        /// Takes the same arguments as the seven-argument PivotWorksheet forms but returns an
        /// IList&lt;IColumn&gt; instead of a worksheet, so one argument set can be passed to both.
        /// </summary>
        IList<IColumn> GetPivotResultColumns(IWorksheet worksheet, IColumn pivotKeyColumn, IColumn pivotValueColumn, IColumn unitColumn, IEnumerable<IColumn> idColumns, IEnumerable<IColumn> carryOverColumns, IEnumerable<IColumn> attributeColumns);
        IList<IColumn> GetPivotResultColumns(IWorksheet worksheet, string pivotKeyColumn, string pivotValueColumn, string unitColumnName, IEnumerable<string> idColumns, IEnumerable<string> carryOverColumns, IEnumerable<string> attributeColumns);

        /// <summary>
        /// Mirrors the string PivotWorksheet arguments but takes no worksheet, so nothing passed
        /// here ties the names to a particular sheet.
        /// </summary>
        void ValidateForPivot(string pivotKeyColumnName, string pivotValueColumnName, string unitColumnName, IEnumerable<string> idColumnNames, IEnumerable<string> carryOverColumnNames, IEnumerable<string> attributeColumnNames);

        /// <summary>
        /// Contexts come in global and plugin kinds, matching the isGlobalContext flag of
        /// CreateMappingContext and the GetGlobal/GetPluginMappingContexts lists.
        /// </summary>
        ResourceString GetNewGlobalMappingContextName(ResourceString baseDisplayCaption);
        bool MappingContextExists(Guid id);
        IMappingContext[] GetAllMappingContexts();
        IMappingContext[] GetGlobalMappingContexts();
        IMappingContext[] GetPluginMappingContexts();
        IMappingContext GetNoneMappingContext();
        IMappingContext GetMappingContext(Guid id);
        /// <summary>
        /// Creating and registering are separate calls. RegisterMappingContext returns a context,
        /// and its signature does not promise that this is the same instance passed in, so callers
        /// should use the returned one.
        /// </summary>
        IMappingContext CreateMappingContext(Guid id, ResourceString displayCaption, bool isGlobalContext);
        IMappingContext RegisterMappingContext(IMappingContext mappingContext);
        void UnregisterMappingContext(IMappingContext context);

        /// <summary>
        /// Creates a new <see cref="IMappingContextAssociation"/>.
        /// </summary>
        IMappingContextAssociation CreateMappingContextAssociation(IMappingContext globalContext, IMappingContext pluginContext);
        /// <summary>
        /// Associations are added and removed as objects. GetMappingContextAssociation finds one by
        /// its global and plugin pair; GetMappingContextAssociations lists those for one context.
        /// </summary>
        void AddMappingContextAssociation(IMappingContextAssociation mappingContextAssociation);
        void RemoveMappingContextAssociation(IMappingContextAssociation mappingContextAssociation);
        IMappingContextAssociation[] GetMappingContextAssociations(IMappingContext context);
        IMappingContextAssociation GetMappingContextAssociation(IMappingContext globalContext, IMappingContext pluginContext);

        /// <summary>
        /// The linked forms take an existing parameter or result plus an owner Guid and return the
        /// same interface. The unlinked result also takes an IExecutable along with its name.
        /// </summary>
        IDatasourceParameter CreateMainDatasourceParameter();
        IDatasourceParameter CreateDatasourceParameter(ResourceString name);
        IDatasourceParameter CreateLinkedDatasourceParameter(IDatasourceParameter parameter, Guid ownerId);
        IDatasourceResult CreateDatasourceResult(ResourceString name, IExecutable executable);
        IDatasourceResult CreateLinkedDatasourceResult(IDatasourceResult result, Guid ownerId);

        /// <summary>
        /// Units are handled both as objects and as text: RegisterUnit and GetUnit both go from
        /// text to IUnit.
        /// </summary>
        IUnit[] GetAllUnits();
        IUnit GetNoneUnit();
        IUnit RegisterUnit(string unitText);
        void UnregisterUnit(IUnit unit);
        IUnit GetUnit(string unitText);
        bool IsValidUnit(string unitText);
        bool IsInValidUnitFlagged(string unitText);

        /// <summary>
        /// Value conversions return their result, but the IColumn ConvertToUnit overloads are void
        /// and act on the column they are given. CopyAndConvertToUnit takes a separate destination
        /// column.
        /// </summary>
        double ConvertToUnit(double value, IUnit oldUnit, IUnit newUnit);
        double ConvertToUnit(double value, string oldUnit, string newUnit);
        IEnumerable<double> ConvertToUnit(IEnumerable<double> values, IUnit oldUnit, IUnit newUnit);

        /// <summary>
        /// The molecularWeight overloads add a double after the units. The string overload exists
        /// only with that double, so checking two unit texts without a weight means turning them
        /// into IUnit with GetUnit first.
        /// </summary>
        bool CanConvertToUnit(IUnit unit1, IUnit unit2);
        bool CanConvertToUnit(IUnit unit1, IUnit unit2, double molecularWeight);
        bool CanConvertToUnit(IColumn column, IUnit newUnit);
        bool CanConvertToUnit(IColumn column, IUnit newUnit, double molecularWeight);
        bool CanConvertToUnit(string unit1, string unit2, double molecularWeight);

        void ConvertToUnit(IColumn column, IUnit newUnit);
        void ConvertToUnit(IColumn column, IUnit newUnit, double molecularWeight);
        void CopyAndConvertToUnit(IColumn sourceColumn, IColumn destinationColumn, IUnit newUnit);
        
        /// <summary>
        /// Functions are registered by Type, like transformations, and read back as IFunction
        /// objects through GetFunctionList.
        /// </summary>
        void RegisterFunction(Type type);
        void UnregisterFunction(Type type);

        /// <summary>
        /// The worksheet form of EvaluateExpression and EvaluateNcaExpression have identical
        /// signatures. Which one runs depends on the member chosen, not on any argument.
        /// </summary>
        Operand EvaluateExpression(string expression);
        Operand EvaluateExpression(string expression, IWorksheet worksheet);
        Operand EvaluateNcaExpression(string expression, IWorksheet worksheet);
        List<IFunction> GetFunctionList();

        /// <summary>
        /// All three overloads take only List&lt;string&gt; after the two worksheets, and they
        /// shrink by dropping sortKeysB, then sortKeysA. A five-list call is read as common keys, A
        /// keys, A carry-over, B carry-over, so leaving out one list shifts the rest instead of
        /// failing to compile.
        /// </summary>
        IWorksheet[] CrossProduct(IWorksheet worksheetA, IWorksheet worksheetB,
                                        List<string> commonSortKeys,
                                        List<string> sortKeysA,
                                        List<string> sortKeysB,
                                        List<string> carryOverColumnsA,
                                        List<string> carryOverColumnsB);

        IWorksheet[] CrossProduct(IWorksheet worksheetA, IWorksheet worksheetB,
                                        List<string> commonSortKeys,
                                        List<string> sortKeysA,
                                        List<string> carryOverColumnsA,
                                        List<string> carryOverColumnsB);

        
        IWorksheet[] CrossProduct(IWorksheet worksheetA, IWorksheet worksheetB,
                                        List<string> commonSortKeys,
                                        List<string> carryOverColumnsA,
                                        List<string> carryOverColumnsB);

        /// <summary>
        /// The filter is a string. Included columns come as IColumn or as names, and a null third
        /// argument is ambiguous between those two overloads.
        /// </summary>
        IWorksheet FilterWorksheet(IWorksheet worksheet, string filter);
        IWorksheet FilterWorksheet(IWorksheet worksheet, string filter, IList<IColumn> includedColumns);
        IWorksheet FilterWorksheet(IWorksheet worksheet, string filter, IList<string> includedColumns);

        /// <summary>
        /// Collections.SortDirection is found through the enclosing Galrilin namespaces, not the
        /// using directives. A using directive imports types, never nested namespace names.
        /// </summary>
        IWorksheet RankWorksheet(IWorksheet worksheet, List<string> groupBy, string rankColumn, string newColumn, Collections.SortDirection direction);

        /// <summary>
        /// The two overloads differ in more than types. The first takes enumerateColumnNames second
        /// and an int start value last; the second takes caller-supplied values as a list of lists
        /// second.
        /// </summary>
        IWorksheet EnumerateWorksheet(IWorksheet worksheet, List<string> enumerateColumnNames, bool singleOutputColumn, List<string> newColumnNames, int startValue);
        IWorksheet EnumerateWorksheet(IWorksheet inSheet, List<List<object>> userValues, List<string> enumerateColumnNames, List<string> newColumnNames);

        Type GetDataTypeForData(string dataBlock);

        /// <summary>
        /// GetColumnNameWithoutUnit takes the unit as a separate string, which
        /// GetUnitFromColumnName can supply. GetFilterSafeName has IColumn, IColumn-plus-Type and
        /// string forms.
        /// </summary>
        bool IsValidColumnName(string columnName);
        string GetUnitFromColumnName(string columnName);
        string GetColumnNameWithoutUnit(string columnName, string unit);
        string ConvertToValidColumnName(string columnName);
        string GetFilterSafeName(IColumn column);
        string GetFilterSafeName(IColumn Column, Type conversionType);
        string GetFilterSafeName(string columnName);
        string EscapeColumnNameCharacters(string columnName);
        /// <summary>
        /// CancelUnloadWorksheets is the only cancel member in this interface. The ignore
        /// collection lets listed sheets be excluded from the unload.
        /// </summary>
        void UnloadWorksheets();
        void UnloadWorksheets(ICollection<IWorksheet> ignoreList);
        void CancelUnloadWorksheets();
        void CloseAll();
        void CloseAll(string folder);
        void ClearAll();
        /// <summary>
        /// Both limits are read-write ints shared by every caller of the service, and the interface
        /// states no unit or range for them.
        /// </summary>
        int InMemoryLimit { get; set; }
        int InMemoryDeleteRowLimit { get; set; }
        void ResetTablesToDefaults();

        /// <summary>
        /// Pairs a path with a root IObject, the same type that LoadFile returns.
        /// </summary>
        void SetSavePath(string newPath, IObject rootObject);
        int GetRowCountForCsvFile(string filename);
    }
}
