// Stands in for the Exchange Web Services managed API, whose namespace SaveData.cs imports and
// of which nothing is called: the namespace alone is all there is.
namespace Microsoft.Exchange.WebServices.Data
{
}
