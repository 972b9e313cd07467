/*
 * Registers MissedCall as a derived call type with one extra column, MissedAt, in the shared Calls
 * table. Create needs the call root type passed in as its base, and CreateAnnotations names the
 * same table as that root.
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
    /// MissedCall adds MissedAt to the Calls table; rows with Type "Missed".
    /// </summary>
    internal class MissedCallEntityType
    {
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // Calls rows whose Type is "Missed" load as MissedCall, and a newly added MissedCall
            // gets "Missed".
            var runtimeEntityType = model.AddEntityType(
                "WinClient.Domain.Entities.MissedCall",
                typeof(MissedCall),
                baseEntityType,
                discriminatorProperty: "Type",
                discriminatorValue: "Missed");

            // MissedAt is a non-nullable DateTime on MissedCall, read and written through its
            // backing field, with default(DateTime) as its sentinel. In the shared table the
            // column is nullable, because rows of other call kinds leave it empty.
            var missedAt = runtimeEntityType.AddProperty(
                "MissedAt",
                typeof(DateTime),
                propertyInfo: typeof(MissedCall).GetProperty("MissedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(MissedCall).GetField("<MissedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                sentinel: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
            missedAt.TypeMapping = SqliteDateTimeTypeMapping.Default;

            return runtimeEntityType;
        }

        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // There is no MappingStrategy annotation here; the root of the call hierarchy supplies
            // it.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            runtimeEntityType.AddAnnotation("Relational:TableName", "Calls");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
