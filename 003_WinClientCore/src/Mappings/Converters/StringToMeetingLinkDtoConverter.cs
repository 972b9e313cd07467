/*
 * Parses a quabelix meeting link into a MeetingLinkDto. The host part of the link becomes the
 * alias. Named query parameters fill the other fields as URL-decoded raw text, and their values
 * are not checked. Convert checks the scheme first, then ToAlias and ToParamValue each read the
 * parsed Uri.
 */
using System.Collections.Specialized;
using System.Web;

using AutoMapper;

using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Constants;

namespace WinClient.Core.Mappings.Converters;

internal class StringToMeetingLinkDtoConverter : ITypeConverter<string, MeetingLinkDto>
{
    /// <summary>
    /// Only quabelix links are read. A bad URI, another scheme or any read failure is rethrown as
    /// InvalidMeetingLinkException with the link text.
    /// </summary>
    public MeetingLinkDto Convert(string source, MeetingLinkDto destination, ResolutionContext context)
    {
        destination ??= new MeetingLinkDto();
        try
        {
            var protocolUri = new Uri(source);
            if (protocolUri.Scheme != Protocols.Quabelix)
            {
                throw new InvalidOperationException($"Unknown Protocol Scheme {protocolUri.Scheme}");
            }
            destination.Alias = ToAlias(protocolUri);
            destination.Pin = ToParamValue("pin", protocolUri.Query);
            destination.DisplayName = ToParamValue("name", protocolUri.Query);
            destination.Role = ToParamValue("role", protocolUri.Query);
            destination.MicrophoneMuted = ToParamValue("muteMicrophone", protocolUri.Query);
            destination.CameraMuted = ToParamValue("muteCamera", protocolUri.Query);
            destination.Bandwidth = ToParamValue("bandwidth", protocolUri.Query);
            destination.CallTag = ToParamValue("calltag", protocolUri.Query);
        }
        catch (Exception ex)
        {
            throw new InvalidMeetingLinkException(source, ex);
        }
        return destination;
    }

    private string ToAlias(Uri protocolUri)
        => protocolUri.ToUnescapedAbsoluteUri()
        .Replace($"{protocolUri.Scheme}://", string.Empty, StringComparison.InvariantCulture)
            .Replace(Uri.UnescapeDataString(protocolUri.PathAndQuery), string.Empty, StringComparison.InvariantCulture);

    private string? ToParamValue(string paramName, string query)
    {
        // ParseQueryString URL-decodes the values and accepts a query that still has its leading
        // '?'.
        NameValueCollection queryParameters = HttpUtility.ParseQueryString(query);
        // Keys match ignoring case, so "PIN" and "Pin" both fill Pin. The first matching key wins,
        // and a key repeated in the query returns its values joined by commas.
        string? key = queryParameters.AllKeys.FirstOrDefault(key => key?.Equals(paramName, StringComparison.OrdinalIgnoreCase) == true);
        return queryParameters[key];
    }
}
