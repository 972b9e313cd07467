/*
 * Builds the Setting entry of EF Core's runtime model, with the same shape as SecureSetting but
 * stored in the Settings table. Create adds Key and Value as non-null strings with the SQLite
 * string mapping, sets Key as the sole primary key and returns the entity type. CreateAnnotations
 * takes that entity type and attaches the relational names.
 */
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Sqlite.Storage.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using WinClient.Domain.Entities;

#pragma warning disable 219, 612, 618
#nullable disable

namespace WinClient.Infrastructure.Persistence.CompiledModels
{
    internal class SettingEntityType
    {
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            var runtimeEntityType = model.AddEntityType(
                "WinClient.Domain.Entities.Setting",
                typeof(Setting),
                baseEntityType);

            // Key has no column-name annotation, so its column takes the property name. Throw on
            // after-save makes EF reject a save in which an existing row's Key was modified, so
            // renaming a setting means deleting the old row and inserting a new one.
            var key = runtimeEntityType.AddProperty(
                "Key",
                typeof(string),
                propertyInfo: typeof(Setting).GetProperty("Key", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Setting).GetField("<Key>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: false,
                afterSaveBehavior: PropertySaveBehavior.Throw);
            key.TypeMapping = SqliteStringTypeMapping.Default;

            // Value has no after-save rule, so it can be updated in place on an existing row.
            // Setting nullable to false marks Value as required.
            var value = runtimeEntityType.AddProperty(
                "Value",
                typeof(string),
                propertyInfo: typeof(Setting).GetProperty("Value", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Setting).GetField("<Value>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: false);
            value.TypeMapping = SqliteStringTypeMapping.Default;

            var key0 = runtimeEntityType.AddKey(
                new[] { key });
            runtimeEntityType.SetPrimaryKey(key0);

            return runtimeEntityType;
        }

        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // Setting rows live in Settings, kept apart from the SecureSettings table used for
            // SecureSetting.
            runtimeEntityType.AddAnnotation("Relational:TableName", "Settings");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
