/*
 * Maps boolean XML responses from the Facebook REST API, where the root element's text holds the
 * value; each subclass only names the root element and namespace.
 */
using System.Xml.Serialization;

namespace OBLARIA.Facebook
{
    public class BooleanResponse
    {
        [XmlText]
        public bool TypedValue { get; set; }
    }

    [XmlRoot("auth_expireSession_response", Namespace = "http://api.facebook.com/1.0/", IsNullable = false)]
    public class auth_expireSession_response : BooleanResponse { }

    [XmlRoot("auth_revokeAuthorization_response", Namespace = "http://api.facebook.com/1.0/", IsNullable = false)]
    public class auth_revokeAuthorization_response : BooleanResponse { }

}
