/*
 * Delegate signatures for XAML type metadata: creating instances, adding to collections and
 * dictionaries, creating from strings, boxing, getting and setting members, and running static
 * initializers.
 */
using Microsoft.UI.Xaml.Markup;

namespace WinClient.Presentation.WinClient_Presentation_XamlTypeInfo;

internal delegate void AddToCollection(object instance, object item);

internal delegate void AddToDictionary(object instance, object key, object item);

internal delegate object Activator();

internal delegate object CreateFromStringMethod(string args);

internal delegate object BoxInstanceMethod(object instance);

internal delegate void Setter(object instance, object value);

internal delegate object Getter(object instance);

internal delegate void StaticInitializer();
