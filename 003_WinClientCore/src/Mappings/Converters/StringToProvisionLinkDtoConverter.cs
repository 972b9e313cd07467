/*
 * Parses a quabelix-provision link into a ProvisionLinkDto of raw setting strings. By default the
 * parameters are read from the link's own query. When the mapping context carries
 * ConvertOptions.UserProvisioned as true, they are read from a query string packed as Base64 into
 * the link's data parameter. Parameters are then looked up by name, ignoring case.
 */
using System.Collections.Specialized;
using System.Text;
using System.Web;
using AutoMapper;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Constants;

namespace WinClient.Core.Mappings.Converters;

internal class StringToProvisionLinkDtoConverter : ITypeConverter<string, ProvisionLinkDto>
{
    /// <summary>
    /// Only quabelix-provision links are read. Any failure, including the checks below, is rethrown as
    /// InvalidProvisioningLinkException with the link text.
    /// </summary>
    public ProvisionLinkDto Convert(string source, ProvisionLinkDto destination, ResolutionContext context)
    {
        destination ??= new ProvisionLinkDto();
        try
        {
            var protocolUri = new Uri(source);
            if (protocolUri.Scheme != Protocols.QuabelixProvision)
            {
                throw new InvalidOperationException($"Unknown Protocol Scheme {protocolUri.Scheme}");
            }
            var parentQueryString = protocolUri.Query;
            // Only an item that is exactly true switches to the packed form; an absent or false
            // item reads the outer query.
            if (context.GetItemOrDefault<bool>(ConvertOptions.UserProvisioned) == true)
            {
                var dataParamValue = ToParamValue("data", protocolUri.Query);
                if (dataParamValue is null)
                {
                    // This is thrown inside the try, so the catch below wraps it again in a second
                    // InvalidProvisioningLinkException.
                    throw new InvalidProvisioningLinkException(source, new InvalidOperationException("Missing required parameter: \"data\""));
                }
                // For example, data=YWxpYXM9cm9vbQ== decodes to alias=room, so Alias becomes
                // "room". Text that is not valid Base64 throws FormatException, which is wrapped
                // below.
                parentQueryString = ToDecodedStr(dataParamValue);
            }

            // Each value stays URL-decoded text and is not parsed to a bool or enum here; a later
            // consumer has to interpret it.
            destination.Alias = ToParamValue("alias", parentQueryString);
            destination.VideoQuality = ToParamValue("videoQuality", parentQueryString);
            destination.DefaultJoin = ToParamValue("defaultJoin", parentQueryString);
            destination.MuteCameraOnJoin = ToParamValue("muteCameraOnJoin", parentQueryString);
            destination.MuteMicrophoneOnJoin = ToParamValue("muteMicrophoneOnJoin", parentQueryString);
            destination.OpenSharedContent = ToParamValue("openSharedContent", parentQueryString);
            destination.AutoStart = ToParamValue("autostart", parentQueryString);
            destination.IncidentReports = ToParamValue("incidentReports", parentQueryString);
        }
        catch (Exception ex)
        {
            throw new InvalidProvisioningLinkException(source, ex);
        }
        return destination;
    }

    private string? ToParamValue(string paramName, string query)
    {
        NameValueCollection queryParameters = HttpUtility.ParseQueryString(query);
        string? key = queryParameters.AllKeys.FirstOrDefault(key => key?.Equals(paramName, StringComparison.OrdinalIgnoreCase) == true);
        return queryParameters[key];
    }

    private string ToDecodedStr(string encodedStr)
    {
        var base64EncodedBytes = System.Convert.FromBase64String(encodedStr);
        return Encoding.UTF8.GetString(base64EncodedBytes);
    }
}
