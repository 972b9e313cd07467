/*
 * Builds the runtime model entry for Device, the root of the device hierarchy. Create registers
 * the type, maps each column to a SQLite storage type, makes Id the primary key and adds a unique
 * index on Uid; CreateAnnotations then binds the type to the Devices table with
 * table-per-hierarchy mapping. State is the one property that goes through a value converter and
 * is stored as the enum name in text. Create must run before CreateAnnotations and before the
 * Create of any derived device type, which receives this entity type as its base.
 */
using System;
using System.Reflection;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Sqlite.Storage.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.Json;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion.Internal;
using Microsoft.EntityFrameworkCore.ValueGeneration;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.Entities.Base.General;
using WinClient.Domain.Enums;

#pragma warning disable 219, 612, 618
#nullable disable

namespace WinClient.Infrastructure.Persistence.CompiledModels
{
    /// <summary>
    /// Runtime metadata for Device, the root of the Devices table; Type tells cameras, microphones and
    /// speakers apart, and Uid is unique across all of them.
    /// </summary>
    internal class DeviceEntityType
    {
        /// <summary>
        /// A null base makes Device a root; the entity type returned here is what each derived
        /// device type gets as its base.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // Rows whose Type column is "Device" load as a plain Device.
            var runtimeEntityType = model.AddEntityType(
                "WinClient.Domain.Entities.Base.Device",
                typeof(Device),
                baseEntityType,
                discriminatorProperty: "Type",
                discriminatorValue: "Device");

            // The database supplies Id on insert, and 0 is the sentinel for an unsaved device;
            // changing Id after saving throws. The lookups use DeclaredOnly on Entity<long>, so
            // the property must stay declared on that base class.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(long),
                propertyInfo: typeof(Entity<long>).GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Entity<long>).GetField("<Id>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                valueGenerated: ValueGenerated.OnAdd,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: 0L);
            // Plain == equality, GetHashCode and an identity snapshot are enough for a long, which
            // is stored as INTEGER.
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

            // CreatedAt is the only non-nullable audit date, and its sentinel is
            // default(DateTime).
            var createdAt = runtimeEntityType.AddProperty(
                "CreatedAt",
                typeof(DateTime),
                propertyInfo: typeof(AuditableEntity<long>).GetProperty("CreatedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AuditableEntity<long>).GetField("<CreatedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
            createdAt.TypeMapping = SqliteDateTimeTypeMapping.Default;

            // The verbatim identifier @default is needed because default is a C# keyword; the
            // property itself is named Default.
            var @default = runtimeEntityType.AddProperty(
                "Default",
                typeof(bool),
                propertyInfo: typeof(Device).GetProperty("Default", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Device).GetField("<Default>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: false);
            // Default is stored as INTEGER, and false is both its sentinel and its CLR default.
            @default.TypeMapping = BoolTypeMapping.Default.Clone(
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

            // DeletedAt and LastModifiedAt are nullable, so a missing date is stored as NULL.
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

            // Name sets no maxLength, so it maps to plain SQLite text with no length limit.
            var name = runtimeEntityType.AddProperty(
                "Name",
                typeof(string),
                propertyInfo: typeof(Device).GetProperty("Name", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Device).GetField("<Name>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            name.TypeMapping = SqliteStringTypeMapping.Default;

            // Selected is a second, independent bool flag, mapped the same way as Default.
            var selected = runtimeEntityType.AddProperty(
                "Selected",
                typeof(bool),
                propertyInfo: typeof(Device).GetProperty("Selected", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Device).GetField("<Selected>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: false);
            selected.TypeMapping = BoolTypeMapping.Default.Clone(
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

            // State is a DeviceState enum whose provider type is string, so its column holds text
            // rather than a number.
            var state = runtimeEntityType.AddProperty(
                "State",
                typeof(DeviceState),
                propertyInfo: typeof(Device).GetProperty("State", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Device).GetField("<State>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                providerPropertyType: typeof(string));
            // Writing calls ToString, which gives the enum member name, and reading parses that
            // text back through StringEnumConverter. Enum values compare through object.Equals on
            // boxed values, while stored strings compare with ==. The JSON reader/writer wraps the
            // same converter, so State is read and written as a JSON string. Because the stored
            // text is the member name, renaming a DeviceState member changes what new rows hold.
            state.TypeMapping = SqliteStringTypeMapping.Default.Clone(
                comparer: new ValueComparer<DeviceState>(
                    (DeviceState v1, DeviceState v2) => object.Equals((object)v1, (object)v2),
                    (DeviceState v) => v.GetHashCode(),
                    (DeviceState v) => v),
                keyComparer: new ValueComparer<DeviceState>(
                    (DeviceState v1, DeviceState v2) => object.Equals((object)v1, (object)v2),
                    (DeviceState v) => v.GetHashCode(),
                    (DeviceState v) => v),
                providerValueComparer: new ValueComparer<string>(
                    (string v1, string v2) => v1 == v2,
                    (string v) => v.GetHashCode(),
                    (string v) => v),
                converter: new ValueConverter<DeviceState, string>(
                    (DeviceState v) => v.ToString(),
                    (string v) => StringEnumConverter<DeviceState, string, DeviceState>.ConvertToEnum(v)),
                jsonValueReaderWriter: new JsonConvertedValueReaderWriter<DeviceState, string>(
                    JsonStringReaderWriter.Instance,
                    new ValueConverter<DeviceState, string>(
                        (DeviceState v) => v.ToString(),
                        (string v) => StringEnumConverter<DeviceState, string, DeviceState>.ConvertToEnum(v))));
            // The sentinel is set from the provider side: the stored text "Active" is converted
            // back through the converter, and the resulting DeviceState serves as the unset value.
            state.SetSentinelFromProviderValue("Active");

            // Type is a shadow discriminator with no CLR member. It is filled on add from the
            // entity's discriminator value, so a MicrophoneDevice gets "Microphone". It cannot
            // change after save, and its values must fit in 13 characters.
            var type = runtimeEntityType.AddProperty(
                "Type",
                typeof(string),
                afterSaveBehavior: PropertySaveBehavior.Throw,
                maxLength: 13,
                valueGeneratorFactory: new DiscriminatorValueGeneratorFactory().Create);
            type.TypeMapping = SqliteStringTypeMapping.Default;

            // Uid is an unsigned 32-bit value stored in an INTEGER column, and 0 is its sentinel.
            var uid = runtimeEntityType.AddProperty(
                "Uid",
                typeof(uint),
                propertyInfo: typeof(Device).GetProperty("Uid", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Device).GetField("<Uid>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: 0u);
            // The hash is the value cast to int; equal Uids still give equal hashes, which is all
            // the comparer needs.
            uid.TypeMapping = UIntTypeMapping.Default.Clone(
                comparer: new ValueComparer<uint>(
                    (uint v1, uint v2) => v1 == v2,
                    (uint v) => (int)v,
                    (uint v) => v),
                keyComparer: new ValueComparer<uint>(
                    (uint v1, uint v2) => v1 == v2,
                    (uint v) => (int)v,
                    (uint v) => v),
                providerValueComparer: new ValueComparer<uint>(
                    (uint v1, uint v2) => v1 == v2,
                    (uint v) => (int)v,
                    (uint v) => v),
                mappingInfo: new RelationalTypeMappingInfo(
                    storeTypeName: "INTEGER"));

            // Id alone is the primary key, so Uid is not a key, and only the index below keeps it
            // unique.
            var key = runtimeEntityType.AddKey(
                new[] { id });
            runtimeEntityType.SetPrimaryKey(key);

            // The unique index spans the whole Devices table, so two devices of different kinds
            // still cannot share a Uid; the database rejects the second insert.
            var index = runtimeEntityType.AddIndex(
                new[] { uid },
                unique: true);

            return runtimeEntityType;
        }

        /// <summary>
        /// Binds the type to the Devices table, with no schema, view, function or SQL query.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            // TPH appears only on this root; the derived device types name the same table and
            // declare no strategy of their own.
            runtimeEntityType.AddAnnotation("Relational:MappingStrategy", "TPH");
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            runtimeEntityType.AddAnnotation("Relational:TableName", "Devices");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
