/*
 * Describes to EF Core's runtime model how AttendedCall maps to storage. Create registers it as a
 * subtype of a base entity type passed in, which shares its discriminator column, and adds two
 * DateTime columns. CreateAnnotations then points the type at the Calls table. The base type must
 * already exist before Create runs, and the annotations go onto the type that Create returns.
 */
using System;
using System.Reflection;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Sqlite.Storage.Internal;
using WinClient.Domain.Entities;

#pragma warning disable 219, 612, 618
#nullable disable

namespace WinClient.Infrastructure.Persistence.CompiledModels
{
    /// <summary>
    /// AttendedCall adds StartedAt and EndedAt to the Calls table; rows with Type "Attended".
    /// </summary>
    internal class AttendedCallEntityType
    {
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // The discriminator value "Attended" has eight characters, exactly the maxLength that
            // CallEntityType gives the Type column.
            var runtimeEntityType = model.AddEntityType(
                "WinClient.Domain.Entities.AttendedCall",
                typeof(AttendedCall),
                baseEntityType,
                discriminatorProperty: "Type",
                discriminatorValue: "Attended");

            // DeclaredOnly means both the property and its auto-property backing field must be
            // declared on AttendedCall itself; if they are moved to a base class or renamed, the
            // lookup finds nothing. The sentinel default(DateTime) is the value treated as unset.
            var endedAt = runtimeEntityType.AddProperty(
                "EndedAt",
                typeof(DateTime),
                propertyInfo: typeof(AttendedCall).GetProperty("EndedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttendedCall).GetField("<EndedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
            endedAt.TypeMapping = SqliteDateTimeTypeMapping.Default;

            var startedAt = runtimeEntityType.AddProperty(
                "StartedAt",
                typeof(DateTime),
                propertyInfo: typeof(AttendedCall).GetProperty("StartedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttendedCall).GetField("<StartedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
            startedAt.TypeMapping = SqliteDateTimeTypeMapping.Default;

            return runtimeEntityType;
        }

        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // This is the same table the root Call type uses, which single-table inheritance
            // requires.
            runtimeEntityType.AddAnnotation("Relational:TableName", "Calls");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
