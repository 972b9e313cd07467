/*
 * Reads a quabelix-auth sign-in link into an SsoTokenDto. After the scheme check, the whole link
 * text, not just its query, is split on '='. Method gets everything before the first '=', and
 * Token gets the text between the first and second.
 */
using System.Collections.Specialized;
using System.Web;

using AutoMapper;

using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Constants;

namespace WinClient.Core.Mappings.Converters;

internal class StringToSsoTokenDtoConverter : ITypeConverter<string, SsoTokenDto>
{
    /// <summary>
    /// Only quabelix-auth links are read. Failures are rethrown as InvalidSsoTokenLinkException with
    /// the link text.
    /// </summary>
    public SsoTokenDto Convert(string source, SsoTokenDto destination, ResolutionContext context)
    {
        destination ??= new SsoTokenDto();
        try
        {
            var protocolUri = new Uri(source);
            if (protocolUri.Scheme != Protocols.QuabelixAuth)
            {
                throw new InvalidOperationException($"Unknown Protocol Scheme {protocolUri.Scheme}");
            }
            // For example, "<scheme>://callback?code=abc" gives Method "<scheme>://callback?code"
            // and Token "abc". With no '=', both fields keep their earlier values. A token
            // containing '=' is cut at that character.
            var parts = source.Split('=');
            if (parts.Length >= 2)
            {
                destination.Method = parts[0];
                destination.Token = parts[1];
            }
        }
        catch (Exception ex)
        {
            // A malformed URI and a wrong scheme both end up here and are rethrown with the link
            // text.
            throw new InvalidSsoTokenLinkException(source, ex);
        }
        return destination;
    }

    private string ToAlias(Uri protocolUri)
        => protocolUri.ToUnescapedAbsoluteUri()
        .Replace($"{protocolUri.Scheme}://", string.Empty, StringComparison.InvariantCulture)
        .Replace(protocolUri.PathAndQuery, string.Empty, StringComparison.InvariantCulture);

    private string? ToParamValue(string paramName, string query)
    {
        NameValueCollection queryParameters = HttpUtility.ParseQueryString(query);
        string? key = queryParameters.AllKeys.FirstOrDefault(key => key?.Equals(paramName, StringComparison.OrdinalIgnoreCase) == true);
        return queryParameters[key];
    }
}
