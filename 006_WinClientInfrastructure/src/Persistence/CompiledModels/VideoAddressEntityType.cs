/*
 * Maps VideoAddress as an owned part of Conference in EF Core's runtime model, stored in the
 * Conferences table beside the conference's own columns. Create registers the value object with a
 * hidden ConferenceId key and its Alias and Server columns. CreateForeignKey1 then ties
 * ConferenceId to Conference.Id and adds the Address navigation on Conference, and
 * CreateAnnotations names the shared table. CreateForeignKey1 looks up ConferenceId and Id by
 * name, so Create must already have run for both entity types.
 */
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.ChangeTracking.Internal;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Microsoft.EntityFrameworkCore.Sqlite.Metadata.Internal;
using Microsoft.EntityFrameworkCore.Sqlite.Storage.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.ValueObjects;

#pragma warning disable 219, 612, 618
#nullable disable

namespace WinClient.Infrastructure.Persistence.CompiledModels
{
    internal class VideoAddressEntityType
    {
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            var runtimeEntityType = model.AddEntityType(
                "WinClient.Domain.ValueObjects.VideoAddress",
                typeof(VideoAddress),
                baseEntityType);

            // ConferenceId has no property or field on VideoAddress, so it exists only in EF's
            // metadata and change tracker. The sentinel of 0 means a value of 0 counts as not yet
            // set, so an address whose ConferenceId is still 0 has no owner key.
            var conferenceId = runtimeEntityType.AddProperty(
                "ConferenceId",
                typeof(long),
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: 0L);
            // The long mapping is cloned to store the key as SQLite INTEGER. All three comparers
            // use plain equality, and the snapshot returns the value unchanged because a long
            // needs no deep copy.
            conferenceId.TypeMapping = (RelationalTypeMapping)LongTypeMapping.Default.Clone(
                mappingInfo: new RelationalTypeMappingInfo(
                    storeTypeName: "INTEGER"),
                comparer: new ValueComparer<long>((long v1, long v2) => v1 == v2, (long v) => v.GetHashCode(), (long v) => v),
                keyComparer: new ValueComparer<long>((long v1, long v2) => v1 == v2, (long v) => v.GetHashCode(), (long v) => v),
                providerValueComparer: new ValueComparer<long>((long v1, long v2) => v1 == v2, (long v) => v.GetHashCode(), (long v) => v));

            // Alias and Server are capped at 50 characters. The explicit column names keep them as
            // Alias and Server in the Conferences table, rather than names derived from the owning
            // navigation.
            var alias = runtimeEntityType.AddProperty(
                "Alias",
                typeof(string),
                propertyInfo: typeof(VideoAddress).GetProperty("Alias", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(VideoAddress).GetField("<Alias>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                maxLength: 50);
            alias.AddAnnotation("Relational:ColumnName", "Alias");
            alias.TypeMapping = SqliteStringTypeMapping.Default;

            var server = runtimeEntityType.AddProperty(
                "Server",
                typeof(string),
                propertyInfo: typeof(VideoAddress).GetProperty("Server", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(VideoAddress).GetField("<Server>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                maxLength: 50);
            server.AddAnnotation("Relational:ColumnName", "Server");
            server.TypeMapping = SqliteStringTypeMapping.Default;

            var key = runtimeEntityType.AddKey(
                new[] { conferenceId });
            runtimeEntityType.SetPrimaryKey(key);

            return runtimeEntityType;
        }

        public static RuntimeForeignKey CreateForeignKey1(RuntimeEntityType declaringEntityType, RuntimeEntityType principalEntityType)
        {
            // The foreign key is unique and required on both sides, so each Conference has exactly
            // one address. Cascade delete removes the address together with its conference, and
            // ownership makes VideoAddress reachable only through its Conference.
            var runtimeForeignKey = declaringEntityType.AddForeignKey(new[] { (RuntimeProperty)declaringEntityType.FindProperty("ConferenceId") },
                principalEntityType.FindKey(new[] { (RuntimeProperty)principalEntityType.FindProperty("Id") }),
                principalEntityType,
                deleteBehavior: DeleteBehavior.Cascade,
                unique: true,
                required: true,
                requiredDependent: true,
                ownership: true);

            // Setting onDependent to false puts the Address navigation on Conference rather than
            // on VideoAddress. Because it is eager-loaded, querying conferences fills Address
            // without an explicit Include.
            var address = principalEntityType.AddNavigation("Address",
                runtimeForeignKey,
                onDependent: false,
                typeof(VideoAddress),
                propertyInfo: typeof(Conference).GetProperty("Address", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Conference).GetField("<Address>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                eagerLoaded: true);

            return runtimeForeignKey;
        }

        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            runtimeEntityType.AddAnnotation("Relational:TableName", "Conferences");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
