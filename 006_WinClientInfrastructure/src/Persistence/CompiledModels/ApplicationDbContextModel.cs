#pragma warning disable 219, 612, 618
#nullable disable

using System.Collections.Generic;

namespace WinClient.Infrastructure.Persistence.CompiledModels
{
    /// <summary>
    /// The DbContext attribute ties this runtime model to ApplicationDbContext, so EF Core can pair
    /// the compiled model with that context type rather than with any other context in the
    /// assembly.
    /// </summary>
    [global::Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(global::WinClient.Infrastructure.Persistence.ApplicationDbContext))]
    public class ApplicationDbContextModel : global::Microsoft.EntityFrameworkCore.Metadata.RuntimeModel
    {
        /// <summary>
        /// This is true only when the named switch exists and is set to true; an unset switch makes
        /// TryGetSwitch return false, which selects the helper-thread path. It is read once, when
        /// the type is first initialized, so AppContext.SetSwitch has any effect only if it runs
        /// before the first access to Instance.
        /// </summary>
        private static readonly bool _useOldBehavior31751 =
            global::System.AppContext.TryGetSwitch("Microsoft.EntityFrameworkCore.Issue31751", out var enabled31751) && enabled31751;
        /// <summary>
        /// This holds the one fully initialized model. The static constructor assigns it only after
        /// Initialize has returned, so Instance never exposes a half-built model.
        /// </summary>
        private static ApplicationDbContextModel _instance;
        /// <summary>
        /// The runtime runs this once per AppDomain, before the first use of the type, and after
        /// the static field initializers above, so the switch value is already known here. If
        /// Initialize throws on the inline path, the exception surfaces as a
        /// TypeInitializationException, and the type stays unusable for the rest of the process.
        /// </summary>
        static ApplicationDbContextModel()
        {
            // The instance is created first, and Initialize then fills that same object, whichever
            // branch runs, so the reference published at the end is the one that was populated.
            var model = new ApplicationDbContextModel();

            // This is the switch path: Initialize runs directly on whatever thread triggered type
            // initialization, using that thread's existing stack.
            if (_useOldBehavior31751)
            {
                // This call runs on the caller's stack, so the deep nesting of entity, property
                // and mapping construction must fit within it.
                model.Initialize();
            }
            else
            {
                // The lambda takes the model as an object and casts it back, which avoids a
                // closure. The stack size is 10 * 1024 * 1024 = 10,485,760 bytes, so Initialize
                // gets room for deep metadata construction that is independent of the calling
                // thread's stack size.
                var thread = new global::System.Threading.Thread(
                    o => ((ApplicationDbContextModel)o).Initialize(), 10 * 1024 * 1024);
                // The model is passed through the thread's parameter. Nothing else refers to the
                // thread, so the Join that follows is the only synchronization.
                thread.Start(model);
                // Join blocks the static constructor until Initialize has finished, so _instance
                // is assigned only to a complete model. An exception thrown on this worker thread
                // is unhandled there and terminates the process, instead of reaching the caller as
                // a type-initialization error.
                thread.Join();
            }

            // The model is published only after both branches have fully run Initialize.
            _instance = model;
        }

        /// <summary>
        /// Instance is typed as IModel, so callers see the read-only metadata interface rather than
        /// RuntimeModel. Every caller gets the same object.
        /// </summary>
        public static global::Microsoft.EntityFrameworkCore.Metadata.IModel Instance => _instance;

        /// <summary>
        /// The order inside this method matters: root types first, then derived types, which need
        /// their base, then foreign keys, which need both ends, then annotations, and finally the
        /// relational model, which looks every type up by name.
        /// </summary>
        private void Initialize()
        {
            // The six types created here take only the model. Their results feed the derived-type,
            // foreign-key and annotation calls below.
            var call = CallEntityType.Create(this);
            var conference = ConferenceEntityType.Create(this);
            var device = DeviceEntityType.Create(this);
            var secureSetting = SecureSettingEntityType.Create(this);
            var setting = SettingEntityType.Create(this);
            var videoAddress = VideoAddressEntityType.Create(this);
            // Each derived type receives the instance of its base type, so that base (call,
            // conference or device) must already exist. Moving one of these calls above its base's
            // Create would not compile, because the local would not exist yet.
            var attendedCall = AttendedCallEntityType.Create(this, call);
            var missedCall = MissedCallEntityType.Create(this, call);
            var multiPointConference = MultiPointConferenceEntityType.Create(this, conference);
            var pointToPointConference = PointToPointConferenceEntityType.Create(this, conference);
            var cameraDevice = CameraDeviceEntityType.Create(this, device);
            var microphoneDevice = MicrophoneDeviceEntityType.Create(this, device);
            var speakerDevice = SpeakerDeviceEntityType.Create(this, device);

            // Foreign keys are created only after both participating types exist. Here the call
            // type gets a key referencing the conference type, which CreateRelationalModel later
            // turns into the FK_Calls_Conferences_ConferenceId constraint.
            CallEntityType.CreateForeignKey1(call, conference);
            // VideoAddress gets its own foreign key to the conference type. In the relational
            // model this key becomes a row-internal link inside the Conferences table, not a
            // separate constraint.
            VideoAddressEntityType.CreateForeignKey1(videoAddress, conference);

            // Annotations are added for all thirteen types after every type and key exists, in the
            // same order the types were created.
            CallEntityType.CreateAnnotations(call);
            ConferenceEntityType.CreateAnnotations(conference);
            DeviceEntityType.CreateAnnotations(device);
            SecureSettingEntityType.CreateAnnotations(secureSetting);
            SettingEntityType.CreateAnnotations(setting);
            VideoAddressEntityType.CreateAnnotations(videoAddress);
            AttendedCallEntityType.CreateAnnotations(attendedCall);
            MissedCallEntityType.CreateAnnotations(missedCall);
            MultiPointConferenceEntityType.CreateAnnotations(multiPointConference);
            PointToPointConferenceEntityType.CreateAnnotations(pointToPointConference);
            CameraDeviceEntityType.CreateAnnotations(cameraDevice);
            MicrophoneDeviceEntityType.CreateAnnotations(microphoneDevice);
            SpeakerDeviceEntityType.CreateAnnotations(speakerDevice);

            // The ProductVersion annotation records the EF Core version string "8.0.8" on the
            // model.
            AddAnnotation("ProductVersion", "8.0.8");
            // The relational model is built last, because CreateRelationalModel finds each entity
            // type by name and needs all of them present. It is stored as a runtime annotation
            // under "Relational:RelationalModel", so it is not part of the design-time annotations
            // set just above.
            AddRuntimeAnnotation("Relational:RelationalModel", CreateRelationalModel());
        }

        /// <summary>
        /// For each entity type, this builds two mappings: a default, name-keyed TableBase in
        /// DefaultTables, and the real Table in Tables with keys, indexes and foreign keys. Each
        /// step creates the columns and registers the table, then builds a type mapping, adds it to
        /// a list attached to the type as a runtime annotation, and maps every property to a
        /// column. Types in one hierarchy reuse the column objects of the table created for their
        /// hierarchy.
        /// </summary>
        private global::Microsoft.EntityFrameworkCore.Metadata.IRelationalModel CreateRelationalModel()
        {
            // Every TableBase and Table below is created against this one relationalModel instance
            // and registered in its DefaultTables or Tables collections.
            var relationalModel = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel(this);
            // The local named call holds the AttendedCall entity type, not the base Call type; the
            // base type is looked up separately further down as baseCall. If a name string here
            // does not match a type created in Initialize, FindEntityType returns null, and the
            // next SetRuntimeAnnotation call throws a NullReferenceException.
            var call = FindEntityType("WinClient.Domain.Entities.AttendedCall")!;
            // The list is attached to the entity type under "Relational:DefaultMappings" before
            // any mapping is created, and this same local receives the mapping once it exists.
            var defaultTableMappings = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            call.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings);
            // A single default table, named after the base Call type, holds the union of the
            // columns of every call type. It has nine columns: the seven shared ones plus
            // EndedAt/StartedAt, which only AttendedCall maps, and MissedAt, which only MissedCall
            // maps.
            var callTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableBase("WinClient.Domain.Entities.Base.Call", null, relationalModel);
            var callConferenceIdColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("ConferenceId", "INTEGER", callTable);
            callTable.Columns.Add("ConferenceId", callConferenceIdColumnBase);
            var callCreatedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("CreatedAt", "TEXT", callTable);
            callTable.Columns.Add("CreatedAt", callCreatedAtColumnBase);
            // DeletedAt is marked nullable here, in the Calls table, and in every other hierarchy
            // below; a row without a value leaves it empty.
            var callDeletedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("DeletedAt", "TEXT", callTable)
            {
                IsNullable = true
            };
            callTable.Columns.Add("DeletedAt", callDeletedAtColumnBase);
            // EndedAt is nullable because only AttendedCall maps a property to it; rows stored for
            // the base Call or for MissedCall have no property feeding this column.
            var callEndedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("EndedAt", "TEXT", callTable)
            {
                IsNullable = true
            };
            callTable.Columns.Add("EndedAt", callEndedAtColumnBase);
            var callIdColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Id", "INTEGER", callTable);
            callTable.Columns.Add("Id", callIdColumnBase);
            var callLastModifiedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("LastModifiedAt", "TEXT", callTable)
            {
                IsNullable = true
            };
            callTable.Columns.Add("LastModifiedAt", callLastModifiedAtColumnBase);
            // MissedAt is fed only by MissedCall, so AttendedCall and base-Call rows have no value
            // for it, and the column must accept null.
            var callMissedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("MissedAt", "TEXT", callTable)
            {
                IsNullable = true
            };
            callTable.Columns.Add("MissedAt", callMissedAtColumnBase);
            var callNameColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Name", "TEXT", callTable);
            callTable.Columns.Add("Name", callNameColumnBase);
            // StartedAt, like EndedAt, is mapped only by AttendedCall.
            var callStartedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("StartedAt", "TEXT", callTable)
            {
                IsNullable = true
            };
            callTable.Columns.Add("StartedAt", callStartedAtColumnBase);
            // Type is mapped by all three call types and is not marked nullable, so every row
            // needs a value for it.
            var callTypeColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Type", "TEXT", callTable);
            callTable.Columns.Add("Type", callTypeColumnBase);
            // Default tables are keyed by the type's full name, not by a store table name. The
            // same key is used to create the TableBase itself, so the two strings must stay
            // identical.
            relationalModel.DefaultTables.Add("WinClient.Domain.Entities.Base.Call", callTable);
            // This mapping ties AttendedCall to the shared default table; callTable records it
            // through AddTypeMapping, and the mapping is also added to AttendedCall's own list.
            var callTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(call, callTable, true);
            callTable.AddTypeMapping(callTableBase, false);
            defaultTableMappings.Add(callTableBase);
            // AttendedCall maps nine properties: everything except MissedAt. Each
            // CreateColumnMapping call links one column, one property and one mapping; the
            // property comes from FindProperty on AttendedCall.
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callIdColumnBase, call.FindProperty("Id")!, callTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callConferenceIdColumnBase, call.FindProperty("ConferenceId")!, callTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callCreatedAtColumnBase, call.FindProperty("CreatedAt")!, callTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callDeletedAtColumnBase, call.FindProperty("DeletedAt")!, callTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callEndedAtColumnBase, call.FindProperty("EndedAt")!, callTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callLastModifiedAtColumnBase, call.FindProperty("LastModifiedAt")!, callTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callNameColumnBase, call.FindProperty("Name")!, callTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callStartedAtColumnBase, call.FindProperty("StartedAt")!, callTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callTypeColumnBase, call.FindProperty("Type")!, callTableBase);
            // A second list, under "Relational:TableMappings", holds AttendedCall's mapping to the
            // real Calls table, which is separate from the default mapping above.
            var tableMappings = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            call.SetRuntimeAnnotation("Relational:TableMappings", tableMappings);
            // Calls is the real store table for all three call types. The schema argument is null,
            // which matches the (name, null) key used when the table is added to
            // relationalModel.Tables.
            var callsTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Table("Calls", null, relationalModel);
            // The Calls columns repeat the default table's names, nullability and store types
            // (INTEGER, TEXT), but as Column objects that belong to callsTable. The two sets are
            // never shared.
            var idColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Id", "INTEGER", callsTable);
            callsTable.Columns.Add("Id", idColumn);
            var conferenceIdColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("ConferenceId", "INTEGER", callsTable);
            callsTable.Columns.Add("ConferenceId", conferenceIdColumn);
            var createdAtColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("CreatedAt", "TEXT", callsTable);
            callsTable.Columns.Add("CreatedAt", createdAtColumn);
            var deletedAtColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("DeletedAt", "TEXT", callsTable)
            {
                IsNullable = true
            };
            callsTable.Columns.Add("DeletedAt", deletedAtColumn);
            var endedAtColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("EndedAt", "TEXT", callsTable)
            {
                IsNullable = true
            };
            callsTable.Columns.Add("EndedAt", endedAtColumn);
            var lastModifiedAtColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("LastModifiedAt", "TEXT", callsTable)
            {
                IsNullable = true
            };
            callsTable.Columns.Add("LastModifiedAt", lastModifiedAtColumn);
            var missedAtColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("MissedAt", "TEXT", callsTable)
            {
                IsNullable = true
            };
            callsTable.Columns.Add("MissedAt", missedAtColumn);
            var nameColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Name", "TEXT", callsTable);
            callsTable.Columns.Add("Name", nameColumn);
            var startedAtColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("StartedAt", "TEXT", callsTable)
            {
                IsNullable = true
            };
            callsTable.Columns.Add("StartedAt", startedAtColumn);
            var typeColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Type", "TEXT", callsTable);
            callsTable.Columns.Add("Type", typeColumn);
            // The primary key PK_Calls covers only the Id column; it is set as the table's
            // PrimaryKey and also listed among its unique constraints.
            var pK_Calls = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.UniqueConstraint("PK_Calls", callsTable, new[] { idColumn });
            callsTable.PrimaryKey = pK_Calls;
            // The key is fetched from the base type name, since the key lives on the root of the
            // hierarchy. Linking it both ways, constraint to model key and model key to
            // constraint, lets either side be found from the other.
            var pK_Calls_Key = global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetKey(this, "WinClient.Domain.Entities.Base.Call", new[] { "Id" });
            pK_Calls.MappedKeys.Add(pK_Calls_Key);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetOrCreateUniqueConstraints(pK_Calls_Key).Add(pK_Calls);
            callsTable.UniqueConstraints.Add("PK_Calls", pK_Calls);
            // This is a non-unique index on ConferenceId, so many calls may point to the same
            // conference. The column it covers is the same one the
            // FK_Calls_Conferences_ConferenceId constraint uses at the end of this method.
            var iX_Calls_ConferenceId = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableIndex("IX_Calls_ConferenceId", callsTable, new[] { conferenceIdColumn }, unique: false);
            // The table index is bound to the model index declared on the base Call type for
            // ConferenceId, again in both directions.
            var iX_Calls_ConferenceId_Index = global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetIndex(this, "WinClient.Domain.Entities.Base.Call", new[] { "ConferenceId" });
            iX_Calls_ConferenceId.MappedIndexes.Add(iX_Calls_ConferenceId_Index);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetOrCreateTableIndexes(iX_Calls_ConferenceId_Index).Add(iX_Calls_ConferenceId);
            callsTable.Indexes.Add("IX_Calls_ConferenceId", iX_Calls_ConferenceId);
            // Calls is registered under the tuple ("Calls", null). Any lookup of this table with a
            // non-null schema would not match this key.
            relationalModel.Tables.Add(("Calls", null), callsTable);
            // AttendedCall's mapping to Calls is marked as not the shared-table principal; in this
            // table only the base Call mapping carries that flag.
            var callMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(call, callsTable, true)
            {
                IsSharedTablePrincipal = false
            };
            callsTable.AddTypeMapping(callMapping, false);
            tableMappings.Add(callMapping);
            // These are the same nine AttendedCall properties as in the default mapping, now bound
            // to the Calls columns.
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn, call.FindProperty("Id")!, callMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceIdColumn, call.FindProperty("ConferenceId")!, callMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(createdAtColumn, call.FindProperty("CreatedAt")!, callMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deletedAtColumn, call.FindProperty("DeletedAt")!, callMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(endedAtColumn, call.FindProperty("EndedAt")!, callMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(lastModifiedAtColumn, call.FindProperty("LastModifiedAt")!, callMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(nameColumn, call.FindProperty("Name")!, callMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(startedAtColumn, call.FindProperty("StartedAt")!, callMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(typeColumn, call.FindProperty("Type")!, callMapping);
            // The base Call type is resolved here, after AttendedCall, and uses the same callTable
            // and callsTable objects created above rather than new ones.
            var baseCall = FindEntityType("WinClient.Domain.Entities.Base.Call")!;
            var baseCallDefaultTableMappings = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            baseCall.SetRuntimeAnnotation("Relational:DefaultMappings", baseCallDefaultTableMappings);
            // The base Call default mapping shares callTable with its subtypes, so that one
            // TableBase carries three type mappings by the end of this method.
            var baseCallTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(baseCall, callTable, true);
            callTable.AddTypeMapping(baseCallTableBase, false);
            baseCallDefaultTableMappings.Add(baseCallTableBase);
            // The base type maps seven properties: Id, ConferenceId, CreatedAt, DeletedAt,
            // LastModifiedAt, Name and Type. EndedAt, StartedAt and MissedAt belong to the
            // subtypes and are skipped.
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callIdColumnBase, baseCall.FindProperty("Id")!, baseCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callConferenceIdColumnBase, baseCall.FindProperty("ConferenceId")!, baseCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callCreatedAtColumnBase, baseCall.FindProperty("CreatedAt")!, baseCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callDeletedAtColumnBase, baseCall.FindProperty("DeletedAt")!, baseCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callLastModifiedAtColumnBase, baseCall.FindProperty("LastModifiedAt")!, baseCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callNameColumnBase, baseCall.FindProperty("Name")!, baseCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callTypeColumnBase, baseCall.FindProperty("Type")!, baseCallTableBase);
            var baseCallTableMappings = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            baseCall.SetRuntimeAnnotation("Relational:TableMappings", baseCallTableMappings);
            // Base Call is the shared-table principal of Calls; AttendedCall and MissedCall are
            // mapped into the same table with the flag set to false.
            var baseCallMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(baseCall, callsTable, true)
            {
                IsSharedTablePrincipal = true
            };
            callsTable.AddTypeMapping(baseCallMapping, false);
            baseCallTableMappings.Add(baseCallMapping);
            // The base mapping binds the same seven properties to the real Calls columns.
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn, baseCall.FindProperty("Id")!, baseCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceIdColumn, baseCall.FindProperty("ConferenceId")!, baseCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(createdAtColumn, baseCall.FindProperty("CreatedAt")!, baseCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deletedAtColumn, baseCall.FindProperty("DeletedAt")!, baseCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(lastModifiedAtColumn, baseCall.FindProperty("LastModifiedAt")!, baseCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(nameColumn, baseCall.FindProperty("Name")!, baseCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(typeColumn, baseCall.FindProperty("Type")!, baseCallMapping);
            // The conference hierarchy (base Conference, MultiPointConference,
            // PointToPointConference) follows the same two-layer pattern, with the extra step that
            // VideoAddress also shares the Conferences table.
            var conference = FindEntityType("WinClient.Domain.Entities.Base.Conference")!;
            var defaultTableMappings0 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            conference.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings0);
            // The default table for conferences has eight columns. Alias and Server are absent
            // here, because they belong to VideoAddress, which has its own default table further
            // down.
            var conferenceTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableBase("WinClient.Domain.Entities.Base.Conference", null, relationalModel);
            var conferenceCreatedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("CreatedAt", "TEXT", conferenceTable);
            conferenceTable.Columns.Add("CreatedAt", conferenceCreatedAtColumnBase);
            var conferenceDeletedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("DeletedAt", "TEXT", conferenceTable)
            {
                IsNullable = true
            };
            conferenceTable.Columns.Add("DeletedAt", conferenceDeletedAtColumnBase);
            var conferenceDescriptionColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Description", "TEXT", conferenceTable);
            conferenceTable.Columns.Add("Description", conferenceDescriptionColumnBase);
            var conferenceIdColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Id", "INTEGER", conferenceTable);
            conferenceTable.Columns.Add("Id", conferenceIdColumnBase);
            var conferenceLastModifiedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("LastModifiedAt", "TEXT", conferenceTable)
            {
                IsNullable = true
            };
            conferenceTable.Columns.Add("LastModifiedAt", conferenceLastModifiedAtColumnBase);
            var conferenceNameColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Name", "TEXT", conferenceTable);
            conferenceTable.Columns.Add("Name", conferenceNameColumnBase);
            // Starred is stored as INTEGER and is not marked nullable.
            var conferenceStarredColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Starred", "INTEGER", conferenceTable);
            conferenceTable.Columns.Add("Starred", conferenceStarredColumnBase);
            var conferenceTypeColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Type", "TEXT", conferenceTable);
            conferenceTable.Columns.Add("Type", conferenceTypeColumnBase);
            relationalModel.DefaultTables.Add("WinClient.Domain.Entities.Base.Conference", conferenceTable);
            var conferenceTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(conference, conferenceTable, true);
            conferenceTable.AddTypeMapping(conferenceTableBase, false);
            defaultTableMappings0.Add(conferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceIdColumnBase, conference.FindProperty("Id")!, conferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceCreatedAtColumnBase, conference.FindProperty("CreatedAt")!, conferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceDeletedAtColumnBase, conference.FindProperty("DeletedAt")!, conferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceDescriptionColumnBase, conference.FindProperty("Description")!, conferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceLastModifiedAtColumnBase, conference.FindProperty("LastModifiedAt")!, conferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceNameColumnBase, conference.FindProperty("Name")!, conferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceStarredColumnBase, conference.FindProperty("Starred")!, conferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceTypeColumnBase, conference.FindProperty("Type")!, conferenceTableBase);
            var tableMappings0 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            conference.SetRuntimeAnnotation("Relational:TableMappings", tableMappings0);
            // The real Conferences table has ten columns: the eight conference columns plus Alias
            // and Server, which only the VideoAddress mapping feeds.
            var conferencesTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Table("Conferences", null, relationalModel);
            var idColumn0 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Id", "INTEGER", conferencesTable);
            conferencesTable.Columns.Add("Id", idColumn0);
            // Alias and Server are created here but receive no conference property; their column
            // mappings come from the VideoAddress mapping near the end of this method.
            var aliasColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Alias", "TEXT", conferencesTable);
            conferencesTable.Columns.Add("Alias", aliasColumn);
            var createdAtColumn0 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("CreatedAt", "TEXT", conferencesTable);
            conferencesTable.Columns.Add("CreatedAt", createdAtColumn0);
            var deletedAtColumn0 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("DeletedAt", "TEXT", conferencesTable)
            {
                IsNullable = true
            };
            conferencesTable.Columns.Add("DeletedAt", deletedAtColumn0);
            var descriptionColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Description", "TEXT", conferencesTable);
            conferencesTable.Columns.Add("Description", descriptionColumn);
            var lastModifiedAtColumn0 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("LastModifiedAt", "TEXT", conferencesTable)
            {
                IsNullable = true
            };
            conferencesTable.Columns.Add("LastModifiedAt", lastModifiedAtColumn0);
            var nameColumn0 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Name", "TEXT", conferencesTable);
            conferencesTable.Columns.Add("Name", nameColumn0);
            var serverColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Server", "TEXT", conferencesTable);
            conferencesTable.Columns.Add("Server", serverColumn);
            var starredColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Starred", "INTEGER", conferencesTable);
            conferencesTable.Columns.Add("Starred", starredColumn);
            var typeColumn0 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Type", "TEXT", conferencesTable);
            conferencesTable.Columns.Add("Type", typeColumn0);
            // PK_Conferences covers only Id; this one constraint serves both the Conference key
            // and the VideoAddress key.
            var pK_Conferences = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.UniqueConstraint("PK_Conferences", conferencesTable, new[] { idColumn0 });
            conferencesTable.PrimaryKey = pK_Conferences;
            // The VideoAddress key on ConferenceId is mapped onto the Conferences primary key,
            // because a VideoAddress occupies the same row as its conference and uses the
            // conference Id as its own key.
            var pK_Conferences_Key = global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetKey(this, "WinClient.Domain.ValueObjects.VideoAddress", new[] { "ConferenceId" });
            pK_Conferences.MappedKeys.Add(pK_Conferences_Key);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetOrCreateUniqueConstraints(pK_Conferences_Key).Add(pK_Conferences);
            // The Conference key on Id is added as the second mapped key of the same constraint.
            // After this, PK_Conferences reports two mapped keys.
            var pK_Conferences_Key0 = global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetKey(this, "WinClient.Domain.Entities.Base.Conference", new[] { "Id" });
            pK_Conferences.MappedKeys.Add(pK_Conferences_Key0);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetOrCreateUniqueConstraints(pK_Conferences_Key0).Add(pK_Conferences);
            // The constraint must be in UniqueConstraints under this exact name, because the calls
            // foreign key at the end finds it with FindUniqueConstraint("PK_Conferences") and the
            // null-forgiving operator.
            conferencesTable.UniqueConstraints.Add("PK_Conferences", pK_Conferences);
            relationalModel.Tables.Add(("Conferences", null), conferencesTable);
            // Base Conference is the principal of the Conferences table; the two conference
            // subtypes and VideoAddress are mapped into it with the flag false.
            var conferenceMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(conference, conferencesTable, true)
            {
                IsSharedTablePrincipal = true
            };
            conferencesTable.AddTypeMapping(conferenceMapping, false);
            tableMappings0.Add(conferenceMapping);
            // The conference mapping covers eight properties and leaves Alias and Server to
            // VideoAddress.
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn0, conference.FindProperty("Id")!, conferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(createdAtColumn0, conference.FindProperty("CreatedAt")!, conferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deletedAtColumn0, conference.FindProperty("DeletedAt")!, conferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(descriptionColumn, conference.FindProperty("Description")!, conferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(lastModifiedAtColumn0, conference.FindProperty("LastModifiedAt")!, conferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(nameColumn0, conference.FindProperty("Name")!, conferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(starredColumn, conference.FindProperty("Starred")!, conferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(typeColumn0, conference.FindProperty("Type")!, conferenceMapping);
            // The device hierarchy (base Device plus Camera, Microphone and Speaker devices)
            // shares a default table and the real Devices table.
            var device = FindEntityType("WinClient.Domain.Entities.Base.Device")!;
            var defaultTableMappings1 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            device.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings1);
            // The device default table has ten columns, and every device subtype maps all ten, so
            // none of the subtypes adds a column of its own here.
            var deviceTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableBase("WinClient.Domain.Entities.Base.Device", null, relationalModel);
            var deviceCreatedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("CreatedAt", "TEXT", deviceTable);
            deviceTable.Columns.Add("CreatedAt", deviceCreatedAtColumnBase);
            var deviceDefaultColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Default", "INTEGER", deviceTable);
            deviceTable.Columns.Add("Default", deviceDefaultColumnBase);
            var deviceDeletedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("DeletedAt", "TEXT", deviceTable)
            {
                IsNullable = true
            };
            deviceTable.Columns.Add("DeletedAt", deviceDeletedAtColumnBase);
            var deviceIdColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Id", "INTEGER", deviceTable);
            deviceTable.Columns.Add("Id", deviceIdColumnBase);
            var deviceLastModifiedAtColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("LastModifiedAt", "TEXT", deviceTable)
            {
                IsNullable = true
            };
            deviceTable.Columns.Add("LastModifiedAt", deviceLastModifiedAtColumnBase);
            var deviceNameColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Name", "TEXT", deviceTable);
            deviceTable.Columns.Add("Name", deviceNameColumnBase);
            var deviceSelectedColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Selected", "INTEGER", deviceTable);
            deviceTable.Columns.Add("Selected", deviceSelectedColumnBase);
            var deviceStateColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("State", "TEXT", deviceTable);
            deviceTable.Columns.Add("State", deviceStateColumnBase);
            var deviceTypeColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Type", "TEXT", deviceTable);
            deviceTable.Columns.Add("Type", deviceTypeColumnBase);
            // Uid is an INTEGER, is not nullable, and is covered by a unique index on the real
            // table.
            var deviceUidColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Uid", "INTEGER", deviceTable);
            deviceTable.Columns.Add("Uid", deviceUidColumnBase);
            // The device default table is registered under the base Device type name, matching the
            // TableBase name.
            relationalModel.DefaultTables.Add("WinClient.Domain.Entities.Base.Device", deviceTable);
            var deviceTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(device, deviceTable, true);
            deviceTable.AddTypeMapping(deviceTableBase, false);
            defaultTableMappings1.Add(deviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceIdColumnBase, device.FindProperty("Id")!, deviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceCreatedAtColumnBase, device.FindProperty("CreatedAt")!, deviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceDefaultColumnBase, device.FindProperty("Default")!, deviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceDeletedAtColumnBase, device.FindProperty("DeletedAt")!, deviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceLastModifiedAtColumnBase, device.FindProperty("LastModifiedAt")!, deviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceNameColumnBase, device.FindProperty("Name")!, deviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceSelectedColumnBase, device.FindProperty("Selected")!, deviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceStateColumnBase, device.FindProperty("State")!, deviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceTypeColumnBase, device.FindProperty("Type")!, deviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceUidColumnBase, device.FindProperty("Uid")!, deviceTableBase);
            var tableMappings1 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            device.SetRuntimeAnnotation("Relational:TableMappings", tableMappings1);
            // Devices is the real store table for all four device types, again with a null schema.
            var devicesTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Table("Devices", null, relationalModel);
            var idColumn1 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Id", "INTEGER", devicesTable);
            devicesTable.Columns.Add("Id", idColumn1);
            var createdAtColumn1 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("CreatedAt", "TEXT", devicesTable);
            devicesTable.Columns.Add("CreatedAt", createdAtColumn1);
            var defaultColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Default", "INTEGER", devicesTable);
            devicesTable.Columns.Add("Default", defaultColumn);
            var deletedAtColumn1 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("DeletedAt", "TEXT", devicesTable)
            {
                IsNullable = true
            };
            devicesTable.Columns.Add("DeletedAt", deletedAtColumn1);
            var lastModifiedAtColumn1 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("LastModifiedAt", "TEXT", devicesTable)
            {
                IsNullable = true
            };
            devicesTable.Columns.Add("LastModifiedAt", lastModifiedAtColumn1);
            var nameColumn1 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Name", "TEXT", devicesTable);
            devicesTable.Columns.Add("Name", nameColumn1);
            var selectedColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Selected", "INTEGER", devicesTable);
            devicesTable.Columns.Add("Selected", selectedColumn);
            var stateColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("State", "TEXT", devicesTable);
            devicesTable.Columns.Add("State", stateColumn);
            var typeColumn1 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Type", "TEXT", devicesTable);
            devicesTable.Columns.Add("Type", typeColumn1);
            var uidColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Uid", "INTEGER", devicesTable);
            devicesTable.Columns.Add("Uid", uidColumn);
            // PK_Devices covers Id only, bound to the key of the base Device type.
            var pK_Devices = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.UniqueConstraint("PK_Devices", devicesTable, new[] { idColumn1 });
            devicesTable.PrimaryKey = pK_Devices;
            var pK_Devices_Key = global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetKey(this, "WinClient.Domain.Entities.Base.Device", new[] { "Id" });
            pK_Devices.MappedKeys.Add(pK_Devices_Key);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetOrCreateUniqueConstraints(pK_Devices_Key).Add(pK_Devices);
            devicesTable.UniqueConstraints.Add("PK_Devices", pK_Devices);
            // IX_Devices_Uid is unique, so no two rows in Devices can share a Uid value, whatever
            // device type they belong to. For example, a camera and a speaker both with Uid 5
            // would violate it.
            var iX_Devices_Uid = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableIndex("IX_Devices_Uid", devicesTable, new[] { uidColumn }, unique: true);
            // The index is bound to the model index on Uid declared on the base Device type.
            var iX_Devices_Uid_Index = global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetIndex(this, "WinClient.Domain.Entities.Base.Device", new[] { "Uid" });
            iX_Devices_Uid.MappedIndexes.Add(iX_Devices_Uid_Index);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetOrCreateTableIndexes(iX_Devices_Uid_Index).Add(iX_Devices_Uid);
            devicesTable.Indexes.Add("IX_Devices_Uid", iX_Devices_Uid);
            relationalModel.Tables.Add(("Devices", null), devicesTable);
            // Base Device is the principal of the shared Devices table.
            var deviceMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(device, devicesTable, true)
            {
                IsSharedTablePrincipal = true
            };
            devicesTable.AddTypeMapping(deviceMapping, false);
            tableMappings1.Add(deviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn1, device.FindProperty("Id")!, deviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(createdAtColumn1, device.FindProperty("CreatedAt")!, deviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(defaultColumn, device.FindProperty("Default")!, deviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deletedAtColumn1, device.FindProperty("DeletedAt")!, deviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(lastModifiedAtColumn1, device.FindProperty("LastModifiedAt")!, deviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(nameColumn1, device.FindProperty("Name")!, deviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(selectedColumn, device.FindProperty("Selected")!, deviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(stateColumn, device.FindProperty("State")!, deviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(typeColumn1, device.FindProperty("Type")!, deviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(uidColumn, device.FindProperty("Uid")!, deviceMapping);
            // CameraDevice reuses the device column objects; its default and real mappings list
            // the same ten properties as the base type.
            var cameraDevice = FindEntityType("WinClient.Domain.Entities.CameraDevice")!;
            var defaultTableMappings2 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            cameraDevice.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings2);
            var cameraDeviceTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(cameraDevice, deviceTable, true);
            deviceTable.AddTypeMapping(cameraDeviceTableBase, false);
            defaultTableMappings2.Add(cameraDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceIdColumnBase, cameraDevice.FindProperty("Id")!, cameraDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceCreatedAtColumnBase, cameraDevice.FindProperty("CreatedAt")!, cameraDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceDefaultColumnBase, cameraDevice.FindProperty("Default")!, cameraDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceDeletedAtColumnBase, cameraDevice.FindProperty("DeletedAt")!, cameraDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceLastModifiedAtColumnBase, cameraDevice.FindProperty("LastModifiedAt")!, cameraDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceNameColumnBase, cameraDevice.FindProperty("Name")!, cameraDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceSelectedColumnBase, cameraDevice.FindProperty("Selected")!, cameraDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceStateColumnBase, cameraDevice.FindProperty("State")!, cameraDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceTypeColumnBase, cameraDevice.FindProperty("Type")!, cameraDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceUidColumnBase, cameraDevice.FindProperty("Uid")!, cameraDeviceTableBase);
            var tableMappings2 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            cameraDevice.SetRuntimeAnnotation("Relational:TableMappings", tableMappings2);
            // The camera mapping shares the Devices table and is not its principal.
            var cameraDeviceMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(cameraDevice, devicesTable, true)
            {
                IsSharedTablePrincipal = false
            };
            devicesTable.AddTypeMapping(cameraDeviceMapping, false);
            tableMappings2.Add(cameraDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn1, cameraDevice.FindProperty("Id")!, cameraDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(createdAtColumn1, cameraDevice.FindProperty("CreatedAt")!, cameraDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(defaultColumn, cameraDevice.FindProperty("Default")!, cameraDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deletedAtColumn1, cameraDevice.FindProperty("DeletedAt")!, cameraDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(lastModifiedAtColumn1, cameraDevice.FindProperty("LastModifiedAt")!, cameraDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(nameColumn1, cameraDevice.FindProperty("Name")!, cameraDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(selectedColumn, cameraDevice.FindProperty("Selected")!, cameraDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(stateColumn, cameraDevice.FindProperty("State")!, cameraDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(typeColumn1, cameraDevice.FindProperty("Type")!, cameraDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(uidColumn, cameraDevice.FindProperty("Uid")!, cameraDeviceMapping);
            // MicrophoneDevice repeats the camera pattern over the same deviceTable and
            // devicesTable objects.
            var microphoneDevice = FindEntityType("WinClient.Domain.Entities.MicrophoneDevice")!;
            var defaultTableMappings3 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            microphoneDevice.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings3);
            var microphoneDeviceTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(microphoneDevice, deviceTable, true);
            deviceTable.AddTypeMapping(microphoneDeviceTableBase, false);
            defaultTableMappings3.Add(microphoneDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceIdColumnBase, microphoneDevice.FindProperty("Id")!, microphoneDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceCreatedAtColumnBase, microphoneDevice.FindProperty("CreatedAt")!, microphoneDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceDefaultColumnBase, microphoneDevice.FindProperty("Default")!, microphoneDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceDeletedAtColumnBase, microphoneDevice.FindProperty("DeletedAt")!, microphoneDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceLastModifiedAtColumnBase, microphoneDevice.FindProperty("LastModifiedAt")!, microphoneDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceNameColumnBase, microphoneDevice.FindProperty("Name")!, microphoneDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceSelectedColumnBase, microphoneDevice.FindProperty("Selected")!, microphoneDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceStateColumnBase, microphoneDevice.FindProperty("State")!, microphoneDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceTypeColumnBase, microphoneDevice.FindProperty("Type")!, microphoneDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceUidColumnBase, microphoneDevice.FindProperty("Uid")!, microphoneDeviceTableBase);
            var tableMappings3 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            microphoneDevice.SetRuntimeAnnotation("Relational:TableMappings", tableMappings3);
            // The microphone mapping shares the Devices table and is not its principal.
            var microphoneDeviceMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(microphoneDevice, devicesTable, true)
            {
                IsSharedTablePrincipal = false
            };
            devicesTable.AddTypeMapping(microphoneDeviceMapping, false);
            tableMappings3.Add(microphoneDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn1, microphoneDevice.FindProperty("Id")!, microphoneDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(createdAtColumn1, microphoneDevice.FindProperty("CreatedAt")!, microphoneDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(defaultColumn, microphoneDevice.FindProperty("Default")!, microphoneDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deletedAtColumn1, microphoneDevice.FindProperty("DeletedAt")!, microphoneDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(lastModifiedAtColumn1, microphoneDevice.FindProperty("LastModifiedAt")!, microphoneDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(nameColumn1, microphoneDevice.FindProperty("Name")!, microphoneDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(selectedColumn, microphoneDevice.FindProperty("Selected")!, microphoneDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(stateColumn, microphoneDevice.FindProperty("State")!, microphoneDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(typeColumn1, microphoneDevice.FindProperty("Type")!, microphoneDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(uidColumn, microphoneDevice.FindProperty("Uid")!, microphoneDeviceMapping);
            // MissedCall is the last call type mapped. Its default mapping shares callTable, and
            // its real mapping shares callsTable.
            var missedCall = FindEntityType("WinClient.Domain.Entities.MissedCall")!;
            var defaultTableMappings4 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            missedCall.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings4);
            // By this point, callTable has AttendedCall, base Call and MissedCall mappings
            // registered.
            var missedCallTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(missedCall, callTable, true);
            callTable.AddTypeMapping(missedCallTableBase, false);
            defaultTableMappings4.Add(missedCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callIdColumnBase, missedCall.FindProperty("Id")!, missedCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callConferenceIdColumnBase, missedCall.FindProperty("ConferenceId")!, missedCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callCreatedAtColumnBase, missedCall.FindProperty("CreatedAt")!, missedCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callDeletedAtColumnBase, missedCall.FindProperty("DeletedAt")!, missedCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callLastModifiedAtColumnBase, missedCall.FindProperty("LastModifiedAt")!, missedCallTableBase);
            // MissedAt is mapped only by MissedCall. MissedCall maps eight properties: the seven
            // base ones plus MissedAt, and neither EndedAt nor StartedAt.
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callMissedAtColumnBase, missedCall.FindProperty("MissedAt")!, missedCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callNameColumnBase, missedCall.FindProperty("Name")!, missedCallTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(callTypeColumnBase, missedCall.FindProperty("Type")!, missedCallTableBase);
            var tableMappings4 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            missedCall.SetRuntimeAnnotation("Relational:TableMappings", tableMappings4);
            // The MissedCall mapping into Calls is not the principal; base Call keeps that role.
            var missedCallMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(missedCall, callsTable, true)
            {
                IsSharedTablePrincipal = false
            };
            callsTable.AddTypeMapping(missedCallMapping, false);
            tableMappings4.Add(missedCallMapping);
            // These are the same eight MissedCall properties, now bound to the real Calls columns.
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn, missedCall.FindProperty("Id")!, missedCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceIdColumn, missedCall.FindProperty("ConferenceId")!, missedCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(createdAtColumn, missedCall.FindProperty("CreatedAt")!, missedCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deletedAtColumn, missedCall.FindProperty("DeletedAt")!, missedCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(lastModifiedAtColumn, missedCall.FindProperty("LastModifiedAt")!, missedCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(missedAtColumn, missedCall.FindProperty("MissedAt")!, missedCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(nameColumn, missedCall.FindProperty("Name")!, missedCallMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(typeColumn, missedCall.FindProperty("Type")!, missedCallMapping);
            // MultiPointConference maps exactly the base conference's eight properties, in both
            // the default and the real table, so it adds no columns.
            var multiPointConference = FindEntityType("WinClient.Domain.Entities.MultiPointConference")!;
            var defaultTableMappings5 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            multiPointConference.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings5);
            var multiPointConferenceTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(multiPointConference, conferenceTable, true);
            conferenceTable.AddTypeMapping(multiPointConferenceTableBase, false);
            defaultTableMappings5.Add(multiPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceIdColumnBase, multiPointConference.FindProperty("Id")!, multiPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceCreatedAtColumnBase, multiPointConference.FindProperty("CreatedAt")!, multiPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceDeletedAtColumnBase, multiPointConference.FindProperty("DeletedAt")!, multiPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceDescriptionColumnBase, multiPointConference.FindProperty("Description")!, multiPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceLastModifiedAtColumnBase, multiPointConference.FindProperty("LastModifiedAt")!, multiPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceNameColumnBase, multiPointConference.FindProperty("Name")!, multiPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceStarredColumnBase, multiPointConference.FindProperty("Starred")!, multiPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceTypeColumnBase, multiPointConference.FindProperty("Type")!, multiPointConferenceTableBase);
            var tableMappings5 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            multiPointConference.SetRuntimeAnnotation("Relational:TableMappings", tableMappings5);
            // MultiPointConference shares the Conferences table and is not its principal.
            var multiPointConferenceMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(multiPointConference, conferencesTable, true)
            {
                IsSharedTablePrincipal = false
            };
            conferencesTable.AddTypeMapping(multiPointConferenceMapping, false);
            tableMappings5.Add(multiPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn0, multiPointConference.FindProperty("Id")!, multiPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(createdAtColumn0, multiPointConference.FindProperty("CreatedAt")!, multiPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deletedAtColumn0, multiPointConference.FindProperty("DeletedAt")!, multiPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(descriptionColumn, multiPointConference.FindProperty("Description")!, multiPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(lastModifiedAtColumn0, multiPointConference.FindProperty("LastModifiedAt")!, multiPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(nameColumn0, multiPointConference.FindProperty("Name")!, multiPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(starredColumn, multiPointConference.FindProperty("Starred")!, multiPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(typeColumn0, multiPointConference.FindProperty("Type")!, multiPointConferenceMapping);
            // PointToPointConference mirrors MultiPointConference: the same eight columns, the
            // same default table and the same real table.
            var pointToPointConference = FindEntityType("WinClient.Domain.Entities.PointToPointConference")!;
            var defaultTableMappings6 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            pointToPointConference.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings6);
            var pointToPointConferenceTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(pointToPointConference, conferenceTable, true);
            conferenceTable.AddTypeMapping(pointToPointConferenceTableBase, false);
            defaultTableMappings6.Add(pointToPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceIdColumnBase, pointToPointConference.FindProperty("Id")!, pointToPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceCreatedAtColumnBase, pointToPointConference.FindProperty("CreatedAt")!, pointToPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceDeletedAtColumnBase, pointToPointConference.FindProperty("DeletedAt")!, pointToPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceDescriptionColumnBase, pointToPointConference.FindProperty("Description")!, pointToPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceLastModifiedAtColumnBase, pointToPointConference.FindProperty("LastModifiedAt")!, pointToPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceNameColumnBase, pointToPointConference.FindProperty("Name")!, pointToPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceStarredColumnBase, pointToPointConference.FindProperty("Starred")!, pointToPointConferenceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(conferenceTypeColumnBase, pointToPointConference.FindProperty("Type")!, pointToPointConferenceTableBase);
            var tableMappings6 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            pointToPointConference.SetRuntimeAnnotation("Relational:TableMappings", tableMappings6);
            // This is another non-principal mapping into Conferences; that table ends with four
            // type mappings, one for each conference type plus VideoAddress.
            var pointToPointConferenceMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(pointToPointConference, conferencesTable, true)
            {
                IsSharedTablePrincipal = false
            };
            conferencesTable.AddTypeMapping(pointToPointConferenceMapping, false);
            tableMappings6.Add(pointToPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn0, pointToPointConference.FindProperty("Id")!, pointToPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(createdAtColumn0, pointToPointConference.FindProperty("CreatedAt")!, pointToPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deletedAtColumn0, pointToPointConference.FindProperty("DeletedAt")!, pointToPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(descriptionColumn, pointToPointConference.FindProperty("Description")!, pointToPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(lastModifiedAtColumn0, pointToPointConference.FindProperty("LastModifiedAt")!, pointToPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(nameColumn0, pointToPointConference.FindProperty("Name")!, pointToPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(starredColumn, pointToPointConference.FindProperty("Starred")!, pointToPointConferenceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(typeColumn0, pointToPointConference.FindProperty("Type")!, pointToPointConferenceMapping);
            // SecureSetting has no hierarchy, so it gets its own two-column default table (Key and
            // Value, both TEXT).
            var secureSetting = FindEntityType("WinClient.Domain.Entities.SecureSetting")!;
            var defaultTableMappings7 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            secureSetting.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings7);
            var secureSettingTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableBase("WinClient.Domain.Entities.SecureSetting", null, relationalModel);
            var secureSettingKeyColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Key", "TEXT", secureSettingTable);
            secureSettingTable.Columns.Add("Key", secureSettingKeyColumnBase);
            var secureSettingValueColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Value", "TEXT", secureSettingTable);
            secureSettingTable.Columns.Add("Value", secureSettingValueColumnBase);
            relationalModel.DefaultTables.Add("WinClient.Domain.Entities.SecureSetting", secureSettingTable);
            var secureSettingTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(secureSetting, secureSettingTable, true);
            secureSettingTable.AddTypeMapping(secureSettingTableBase, false);
            defaultTableMappings7.Add(secureSettingTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(secureSettingKeyColumnBase, secureSetting.FindProperty("Key")!, secureSettingTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(secureSettingValueColumnBase, secureSetting.FindProperty("Value")!, secureSettingTableBase);
            var tableMappings7 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            secureSetting.SetRuntimeAnnotation("Relational:TableMappings", tableMappings7);
            // SecureSettings holds only Key and Value, and neither column is marked nullable.
            var secureSettingsTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Table("SecureSettings", null, relationalModel);
            var keyColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Key", "TEXT", secureSettingsTable);
            secureSettingsTable.Columns.Add("Key", keyColumn);
            var valueColumn = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Value", "TEXT", secureSettingsTable);
            secureSettingsTable.Columns.Add("Value", valueColumn);
            // The primary key is the TEXT Key column, so each key string can appear once; a second
            // row with the same Key violates PK_SecureSettings.
            var pK_SecureSettings = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.UniqueConstraint("PK_SecureSettings", secureSettingsTable, new[] { keyColumn });
            secureSettingsTable.PrimaryKey = pK_SecureSettings;
            var pK_SecureSettings_Key = global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetKey(this, "WinClient.Domain.Entities.SecureSetting", new[] { "Key" });
            pK_SecureSettings.MappedKeys.Add(pK_SecureSettings_Key);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetOrCreateUniqueConstraints(pK_SecureSettings_Key).Add(pK_SecureSettings);
            secureSettingsTable.UniqueConstraints.Add("PK_SecureSettings", pK_SecureSettings);
            relationalModel.Tables.Add(("SecureSettings", null), secureSettingsTable);
            // This mapping is the only type mapping on SecureSettings, and unlike the shared
            // tables it does not set IsSharedTablePrincipal in an initializer.
            var secureSettingMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(secureSetting, secureSettingsTable, true);
            secureSettingsTable.AddTypeMapping(secureSettingMapping, false);
            tableMappings7.Add(secureSettingMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(keyColumn, secureSetting.FindProperty("Key")!, secureSettingMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(valueColumn, secureSetting.FindProperty("Value")!, secureSettingMapping);
            // Setting has the same shape as SecureSetting: TEXT Key and Value, with Key as the
            // primary key, in a separate Settings table.
            var setting = FindEntityType("WinClient.Domain.Entities.Setting")!;
            var defaultTableMappings8 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            setting.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings8);
            var settingTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableBase("WinClient.Domain.Entities.Setting", null, relationalModel);
            var settingKeyColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Key", "TEXT", settingTable);
            settingTable.Columns.Add("Key", settingKeyColumnBase);
            var settingValueColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Value", "TEXT", settingTable);
            settingTable.Columns.Add("Value", settingValueColumnBase);
            relationalModel.DefaultTables.Add("WinClient.Domain.Entities.Setting", settingTable);
            var settingTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(setting, settingTable, true);
            settingTable.AddTypeMapping(settingTableBase, false);
            defaultTableMappings8.Add(settingTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(settingKeyColumnBase, setting.FindProperty("Key")!, settingTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(settingValueColumnBase, setting.FindProperty("Value")!, settingTableBase);
            var tableMappings8 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            setting.SetRuntimeAnnotation("Relational:TableMappings", tableMappings8);
            var settingsTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Table("Settings", null, relationalModel);
            var keyColumn0 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Key", "TEXT", settingsTable);
            settingsTable.Columns.Add("Key", keyColumn0);
            var valueColumn0 = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.Column("Value", "TEXT", settingsTable);
            settingsTable.Columns.Add("Value", valueColumn0);
            // PK_Settings is bound to the Key key of Setting, so keys are unique within Settings
            // independently of SecureSettings.
            var pK_Settings = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.UniqueConstraint("PK_Settings", settingsTable, new[] { keyColumn0 });
            settingsTable.PrimaryKey = pK_Settings;
            var pK_Settings_Key = global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetKey(this, "WinClient.Domain.Entities.Setting", new[] { "Key" });
            pK_Settings.MappedKeys.Add(pK_Settings_Key);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetOrCreateUniqueConstraints(pK_Settings_Key).Add(pK_Settings);
            settingsTable.UniqueConstraints.Add("PK_Settings", pK_Settings);
            relationalModel.Tables.Add(("Settings", null), settingsTable);
            // Settings has one type mapping and, like SecureSettings, leaves
            // IsSharedTablePrincipal unset.
            var settingMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(setting, settingsTable, true);
            settingsTable.AddTypeMapping(settingMapping, false);
            tableMappings8.Add(settingMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(keyColumn0, setting.FindProperty("Key")!, settingMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(valueColumn0, setting.FindProperty("Value")!, settingMapping);
            // SpeakerDevice is the third device subtype. It is mapped after the settings types,
            // yet it still reuses the same device column objects.
            var speakerDevice = FindEntityType("WinClient.Domain.Entities.SpeakerDevice")!;
            var defaultTableMappings9 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            speakerDevice.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings9);
            var speakerDeviceTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(speakerDevice, deviceTable, true);
            deviceTable.AddTypeMapping(speakerDeviceTableBase, false);
            defaultTableMappings9.Add(speakerDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceIdColumnBase, speakerDevice.FindProperty("Id")!, speakerDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceCreatedAtColumnBase, speakerDevice.FindProperty("CreatedAt")!, speakerDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceDefaultColumnBase, speakerDevice.FindProperty("Default")!, speakerDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceDeletedAtColumnBase, speakerDevice.FindProperty("DeletedAt")!, speakerDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceLastModifiedAtColumnBase, speakerDevice.FindProperty("LastModifiedAt")!, speakerDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceNameColumnBase, speakerDevice.FindProperty("Name")!, speakerDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceSelectedColumnBase, speakerDevice.FindProperty("Selected")!, speakerDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceStateColumnBase, speakerDevice.FindProperty("State")!, speakerDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceTypeColumnBase, speakerDevice.FindProperty("Type")!, speakerDeviceTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deviceUidColumnBase, speakerDevice.FindProperty("Uid")!, speakerDeviceTableBase);
            var tableMappings9 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            speakerDevice.SetRuntimeAnnotation("Relational:TableMappings", tableMappings9);
            // The speaker mapping is a non-principal mapping into Devices; that table ends with
            // four type mappings.
            var speakerDeviceMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(speakerDevice, devicesTable, true)
            {
                IsSharedTablePrincipal = false
            };
            devicesTable.AddTypeMapping(speakerDeviceMapping, false);
            tableMappings9.Add(speakerDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn1, speakerDevice.FindProperty("Id")!, speakerDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(createdAtColumn1, speakerDevice.FindProperty("CreatedAt")!, speakerDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(defaultColumn, speakerDevice.FindProperty("Default")!, speakerDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(deletedAtColumn1, speakerDevice.FindProperty("DeletedAt")!, speakerDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(lastModifiedAtColumn1, speakerDevice.FindProperty("LastModifiedAt")!, speakerDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(nameColumn1, speakerDevice.FindProperty("Name")!, speakerDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(selectedColumn, speakerDevice.FindProperty("Selected")!, speakerDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(stateColumn, speakerDevice.FindProperty("State")!, speakerDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(typeColumn1, speakerDevice.FindProperty("Type")!, speakerDeviceMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(uidColumn, speakerDevice.FindProperty("Uid")!, speakerDeviceMapping);
            // VideoAddress is looked up by its value-object name. It is the only type here whose
            // real mapping goes to a table named after another type.
            var videoAddress = FindEntityType("WinClient.Domain.ValueObjects.VideoAddress")!;
            var defaultTableMappings10 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>>();
            videoAddress.SetRuntimeAnnotation("Relational:DefaultMappings", defaultTableMappings10);
            // In its default table, VideoAddress has its own ConferenceId column. In the real
            // Conferences table, ConferenceId has no column of its own and maps onto Id.
            var videoAddressTable = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableBase("WinClient.Domain.ValueObjects.VideoAddress", null, relationalModel);
            var videoAddressAliasColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Alias", "TEXT", videoAddressTable);
            videoAddressTable.Columns.Add("Alias", videoAddressAliasColumnBase);
            var videoAddressConferenceIdColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("ConferenceId", "INTEGER", videoAddressTable);
            videoAddressTable.Columns.Add("ConferenceId", videoAddressConferenceIdColumnBase);
            var videoAddressServerColumnBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>("Server", "TEXT", videoAddressTable);
            videoAddressTable.Columns.Add("Server", videoAddressServerColumnBase);
            relationalModel.DefaultTables.Add("WinClient.Domain.ValueObjects.VideoAddress", videoAddressTable);
            var videoAddressTableBase = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMappingBase<global::Microsoft.EntityFrameworkCore.Metadata.Internal.ColumnMappingBase>(videoAddress, videoAddressTable, true);
            videoAddressTable.AddTypeMapping(videoAddressTableBase, false);
            defaultTableMappings10.Add(videoAddressTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(videoAddressConferenceIdColumnBase, videoAddress.FindProperty("ConferenceId")!, videoAddressTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(videoAddressAliasColumnBase, videoAddress.FindProperty("Alias")!, videoAddressTableBase);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(videoAddressServerColumnBase, videoAddress.FindProperty("Server")!, videoAddressTableBase);
            var tableMappings10 = new List<global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping>();
            videoAddress.SetRuntimeAnnotation("Relational:TableMappings", tableMappings10);
            // VideoAddress is mapped into Conferences as a non-principal. Its data lives in the
            // Alias and Server columns of the conference's own row.
            var videoAddressMapping = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.TableMapping(videoAddress, conferencesTable, true)
            {
                IsSharedTablePrincipal = false
            };
            conferencesTable.AddTypeMapping(videoAddressMapping, false);
            tableMappings10.Add(videoAddressMapping);
            // The VideoAddress-to-Conference foreign key is registered as row-internal, because
            // both ends sit in the same Conferences row. No FK constraint object is created for it
            // in this method. GetForeignKey is given both type names and key columns, and its
            // result is passed on with the null-forgiving operator.
            conferencesTable.AddRowInternalForeignKey(videoAddress, global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetForeignKey(this, "WinClient.Domain.ValueObjects.VideoAddress", new[] { "ConferenceId" }, "WinClient.Domain.Entities.Base.Conference", new[] { "Id" })!);
            // VideoAddress.ConferenceId is mapped onto the Id column. A conference row with Id 7
            // therefore carries a VideoAddress whose ConferenceId is 7, with no separate stored
            // copy.
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(idColumn0, videoAddress.FindProperty("ConferenceId")!, videoAddressMapping);
            // Alias and Server get their only column mappings here, which is how those Conferences
            // columns are filled.
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(aliasColumn, videoAddress.FindProperty("Alias")!, videoAddressMapping);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.CreateColumnMapping(serverColumn, videoAddress.FindProperty("Server")!, videoAddressMapping);
            // FK_Calls_Conferences_ConferenceId links Calls.ConferenceId to PK_Conferences with
            // cascade delete, so deleting a conference row deletes the call rows that reference
            // it. It must come after PK_Conferences has been added to the Conferences unique
            // constraints; otherwise FindUniqueConstraint returns null.
            var fK_Calls_Conferences_ConferenceId = new global::Microsoft.EntityFrameworkCore.Metadata.Internal.ForeignKeyConstraint("FK_Calls_Conferences_ConferenceId", callsTable, conferencesTable, new[] { conferenceIdColumn }, conferencesTable.FindUniqueConstraint("PK_Conferences")!, global::Microsoft.EntityFrameworkCore.Migrations.ReferentialAction.Cascade);
            // The store constraint is bound to the model foreign key from base Call.ConferenceId
            // to Conference.Id, again in both directions.
            var fK_Calls_Conferences_ConferenceId_ForeignKey = global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetForeignKey(this, "WinClient.Domain.Entities.Base.Call", new[] { "ConferenceId" }, "WinClient.Domain.Entities.Base.Conference", new[] { "Id" });
            fK_Calls_Conferences_ConferenceId.MappedForeignKeys.Add(fK_Calls_Conferences_ConferenceId_ForeignKey);
            global::Microsoft.EntityFrameworkCore.Metadata.Internal.RelationalModel.GetOrCreateForeignKeyConstraints(fK_Calls_Conferences_ConferenceId_ForeignKey).Add(fK_Calls_Conferences_ConferenceId);
            // The constraint is added to Calls as an outgoing foreign key and to Conferences as a
            // referencing one, so each table sees it from its own side.
            callsTable.ForeignKeyConstraints.Add(fK_Calls_Conferences_ConferenceId);
            conferencesTable.ReferencingForeignKeyConstraints.Add(fK_Calls_Conferences_ConferenceId);
            // The model is returned in read-only form, so every table, constraint and mapping has
            // to be added before this line. Initialize then stores the result as a runtime
            // annotation.
            return relationalModel.MakeReadOnly();
        }
    }
}
