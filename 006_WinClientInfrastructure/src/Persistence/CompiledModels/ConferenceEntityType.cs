/*
 * Builds the runtime model entry for Conference: Create registers the type, maps its columns to
 * SQLite storage types and makes Id the primary key, and CreateAnnotations then binds the type to
 * the Conferences table as the root of a table-per-hierarchy mapping. Create must run first,
 * because CreateAnnotations works on the entity type that Create returns. Each derived conference
 * type receives that same entity type as its base.
 */
using System;
using System.Reflection;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Sqlite.Storage.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.ValueGeneration;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.Entities.Base.General;

#pragma warning disable 219, 612, 618
#nullable disable

namespace WinClient.Infrastructure.Persistence.CompiledModels
{
    /// <summary>
    /// Runtime metadata for Conference, the root of the Conferences table; Type tells the conference
    /// kinds apart, and the owned address shares the row.
    /// </summary>
    internal class ConferenceEntityType
    {
        /// <summary>
        /// Passing no base type makes Conference a root of the hierarchy; the entity type returned
        /// here is the base handed to each derived conference type's Create.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // The discriminator value "Conference" means a row whose Type column holds exactly
            // that text loads as a plain Conference rather than as a derived kind.
            var runtimeEntityType = model.AddEntityType(
                "WinClient.Domain.Entities.Base.Conference",
                typeof(Conference),
                baseEntityType,
                discriminatorProperty: "Type",
                discriminatorValue: "Conference");

            // The database supplies Id on insert, and the sentinel 0 marks an unsaved entity, so a
            // Conference with Id 0 is inserted and gets a key; changing Id after it is saved
            // throws. The lookup uses DeclaredOnly on Entity<long>, so Id must stay declared
            // there, and EF writes its backing field directly.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(long),
                propertyInfo: typeof(Entity<long>).GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Entity<long>).GetField("<Id>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                valueGenerated: ValueGenerated.OnAdd,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: 0L);
            // Each comparer tests with ==, hashes with GetHashCode and snapshots by returning the
            // value itself, which is enough for an immutable long; the column type is INTEGER.
            id.TypeMapping = LongTypeMapping.Default.Clone(
                comparer: new ValueComparer<long>(
                    (long v1, long v2) => v1 == v2,
                    (long v) => v.GetHashCode(),
                    (long v) => v),
                keyComparer: new ValueComparer<long>(
                    (long v1, long v2) => v1 == v2,
                    (long v) => v.GetHashCode(),
                    (long v) => v),
                providerValueComparer: new ValueComparer<long>(
                    (long v1, long v2) => v1 == v2,
                    (long v) => v.GetHashCode(),
                    (long v) => v),
                mappingInfo: new RelationalTypeMappingInfo(
                    storeTypeName: "INTEGER"));

            // The sentinel is default(DateTime), which is the value an unset CreatedAt holds.
            var createdAt = runtimeEntityType.AddProperty(
                "CreatedAt",
                typeof(DateTime),
                propertyInfo: typeof(AuditableEntity<long>).GetProperty("CreatedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AuditableEntity<long>).GetField("<CreatedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
            createdAt.TypeMapping = SqliteDateTimeTypeMapping.Default;

            // DeletedAt and LastModifiedAt are nullable, so a missing date is stored as NULL; all
            // three audit dates use the SQLite DateTime mapping.
            var deletedAt = runtimeEntityType.AddProperty(
                "DeletedAt",
                typeof(DateTime?),
                propertyInfo: typeof(AuditableEntity<long>).GetProperty("DeletedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AuditableEntity<long>).GetField("<DeletedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);
            deletedAt.TypeMapping = SqliteDateTimeTypeMapping.Default;

            // Description and Name set no maxLength, so they map to plain SQLite text with no
            // length limit.
            var description = runtimeEntityType.AddProperty(
                "Description",
                typeof(string),
                propertyInfo: typeof(Conference).GetProperty("Description", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Conference).GetField("<Description>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            description.TypeMapping = SqliteStringTypeMapping.Default;

            var lastModifiedAt = runtimeEntityType.AddProperty(
                "LastModifiedAt",
                typeof(DateTime?),
                propertyInfo: typeof(AuditableEntity<long>).GetProperty("LastModifiedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AuditableEntity<long>).GetField("<LastModifiedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);
            lastModifiedAt.TypeMapping = SqliteDateTimeTypeMapping.Default;

            var name = runtimeEntityType.AddProperty(
                "Name",
                typeof(string),
                propertyInfo: typeof(Conference).GetProperty("Name", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Conference).GetField("<Name>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            name.TypeMapping = SqliteStringTypeMapping.Default;

            var starred = runtimeEntityType.AddProperty(
                "Starred",
                typeof(bool),
                propertyInfo: typeof(Conference).GetProperty("Starred", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Conference).GetField("<Starred>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: false);
            // Starred is stored as INTEGER, and false is both its sentinel and its CLR default.
            starred.TypeMapping = BoolTypeMapping.Default.Clone(
                comparer: new ValueComparer<bool>(
                    (bool v1, bool v2) => v1 == v2,
                    (bool v) => v.GetHashCode(),
                    (bool v) => v),
                keyComparer: new ValueComparer<bool>(
                    (bool v1, bool v2) => v1 == v2,
                    (bool v) => v.GetHashCode(),
                    (bool v) => v),
                providerValueComparer: new ValueComparer<bool>(
                    (bool v1, bool v2) => v1 == v2,
                    (bool v) => v.GetHashCode(),
                    (bool v) => v),
                mappingInfo: new RelationalTypeMappingInfo(
                    storeTypeName: "INTEGER"));

            // Type is a shadow property with no CLR member. The discriminator value generator
            // fills it from the entity's discriminator value when the entity is added, so a
            // PointToPointConference gets "PointToPoint" (12 characters, within maxLength 13).
            // Changing Type after save throws, so a saved conference cannot switch kind.
            var type = runtimeEntityType.AddProperty(
                "Type",
                typeof(string),
                afterSaveBehavior: PropertySaveBehavior.Throw,
                maxLength: 13,
                valueGeneratorFactory: new DiscriminatorValueGeneratorFactory().Create);
            type.TypeMapping = SqliteStringTypeMapping.Default;

            // Id alone forms the primary key, shared by every conference kind stored in the table.
            var key = runtimeEntityType.AddKey(
                new[] { id });
            runtimeEntityType.SetPrimaryKey(key);

            return runtimeEntityType;
        }

        /// <summary>
        /// Binds the type to the Conferences table, with no schema, view, function or SQL query.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            // TPH is declared only on this root; the derived conference types name the same table
            // and inherit the strategy from here.
            runtimeEntityType.AddAnnotation("Relational:MappingStrategy", "TPH");
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            runtimeEntityType.AddAnnotation("Relational:TableName", "Conferences");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
