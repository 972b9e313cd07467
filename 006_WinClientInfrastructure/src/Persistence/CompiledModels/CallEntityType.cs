/*
 * Builds EF Core runtime metadata for Call, the root of the hierarchy stored in Calls. Create
 * defines the key, the foreign key column, audit timestamps, Name, the Type discriminator and an
 * index on ConferenceId. CreateForeignKey1 links each call to a Conference once both entity types
 * are in the model. CreateAnnotations sets the table and the TPH strategy that subtypes such as
 * AttendedCall share. Subtypes are created after this type, because they take it as their base.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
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
    /// Runtime metadata for Call, the root of the Calls table; Type tells attended and missed calls
    /// apart, and ConferenceId ties each call to its conference (cascade delete).
    /// </summary>
    internal class CallEntityType
    {
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // "Call" marks rows of the base type itself; each subtype registers its own value
            // against the same Type property.
            var runtimeEntityType = model.AddEntityType(
                "WinClient.Domain.Entities.Base.Call",
                typeof(Call),
                baseEntityType,
                discriminatorProperty: "Type",
                discriminatorValue: "Call");

            // Id is declared on Entity<long>, so the reflection with DeclaredOnly looks there and
            // not on Call. With OnAdd and sentinel 0, an entity whose Id is still 0 gets a key
            // from the store on insert. The Throw save behavior makes changing Id on a saved
            // entity an error.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(long),
                propertyInfo: typeof(Entity<long>).GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Entity<long>).GetField("<Id>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                valueGenerated: ValueGenerated.OnAdd,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: 0L);
            // All three comparers use plain long equality and hashing, and the snapshot lambda
            // returns the value itself. That is enough because a long is copied by value. The
            // column is stored as SQLite INTEGER.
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

            // Uses the same long mapping as Id but has no value generation; 0 is only the unset
            // sentinel. The relationship built in CreateForeignKey1 is required.
            var conferenceId = runtimeEntityType.AddProperty(
                "ConferenceId",
                typeof(long),
                propertyInfo: typeof(Call).GetProperty("ConferenceId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Call).GetField("<ConferenceId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: 0L);
            conferenceId.TypeMapping = LongTypeMapping.Default.Clone(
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

            // The audit columns come from AuditableEntity<long>. CreatedAt is non-nullable, with
            // default(DateTime) as its sentinel. DeletedAt and LastModifiedAt are DateTime? marked
            // nullable, so they accept null and have no sentinel.
            var createdAt = runtimeEntityType.AddProperty(
                "CreatedAt",
                typeof(DateTime),
                propertyInfo: typeof(AuditableEntity<long>).GetProperty("CreatedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AuditableEntity<long>).GetField("<CreatedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
            createdAt.TypeMapping = SqliteDateTimeTypeMapping.Default;

            var deletedAt = runtimeEntityType.AddProperty(
                "DeletedAt",
                typeof(DateTime?),
                propertyInfo: typeof(AuditableEntity<long>).GetProperty("DeletedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AuditableEntity<long>).GetField("<DeletedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);
            deletedAt.TypeMapping = SqliteDateTimeTypeMapping.Default;

            var lastModifiedAt = runtimeEntityType.AddProperty(
                "LastModifiedAt",
                typeof(DateTime?),
                propertyInfo: typeof(AuditableEntity<long>).GetProperty("LastModifiedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AuditableEntity<long>).GetField("<LastModifiedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);
            lastModifiedAt.TypeMapping = SqliteDateTimeTypeMapping.Default;

            // No maxLength is given for Name, so this metadata sets no length limit on it.
            var name = runtimeEntityType.AddProperty(
                "Name",
                typeof(string),
                propertyInfo: typeof(Call).GetProperty("Name", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Call).GetField("<Name>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            name.TypeMapping = SqliteStringTypeMapping.Default;

            // Type is a shadow property: it has no PropertyInfo or field and exists only in the
            // model. The factory fills it on add with the entity's discriminator value, for
            // example "Attended" (8 characters, the limit) for an AttendedCall. Changing it after
            // save throws.
            var type = runtimeEntityType.AddProperty(
                "Type",
                typeof(string),
                afterSaveBehavior: PropertySaveBehavior.Throw,
                maxLength: 8,
                valueGeneratorFactory: new DiscriminatorValueGeneratorFactory().Create);
            type.TypeMapping = SqliteStringTypeMapping.Default;

            // Id alone forms the primary key.
            var key = runtimeEntityType.AddKey(
                new[] { id });
            runtimeEntityType.SetPrimaryKey(key);

            // No unique flag is passed, so many calls can share one ConferenceId; the index serves
            // lookups along the foreign key.
            var index = runtimeEntityType.AddIndex(
                new[] { conferenceId });

            return runtimeEntityType;
        }

        /// <summary>
        /// Call this only after both Call and Conference are in the model and Conference has a key
        /// on Id, because FindProperty and FindKey resolve the columns by name.
        /// </summary>
        public static RuntimeForeignKey CreateForeignKey1(RuntimeEntityType declaringEntityType, RuntimeEntityType principalEntityType)
        {
            // Because the relationship is required and uses Cascade, every call must reference a
            // conference, and deleting a conference deletes its calls.
            var runtimeForeignKey = declaringEntityType.AddForeignKey(new[] { declaringEntityType.FindProperty("ConferenceId") },
                principalEntityType.FindKey(new[] { principalEntityType.FindProperty("Id") }),
                principalEntityType,
                deleteBehavior: DeleteBehavior.Cascade,
                required: true);

            // With onDependent true, the Conference reference sits on Call. The paired Calls
            // collection below is declared on Conference over the same foreign key.
            var conference = declaringEntityType.AddNavigation("Conference",
                runtimeForeignKey,
                onDependent: true,
                typeof(Conference),
                propertyInfo: typeof(Call).GetProperty("Conference", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Call).GetField("<Conference>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));

            var calls = principalEntityType.AddNavigation("Calls",
                runtimeForeignKey,
                onDependent: false,
                typeof(ICollection<Call>),
                propertyInfo: typeof(Conference).GetProperty("Calls", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Conference).GetField("<Calls>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));

            return runtimeForeignKey;
        }

        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            // TPH keeps the whole hierarchy in the Calls table, and the Type column tells the rows
            // apart.
            runtimeEntityType.AddAnnotation("Relational:MappingStrategy", "TPH");
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            runtimeEntityType.AddAnnotation("Relational:TableName", "Calls");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
