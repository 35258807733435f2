using System.Runtime.Serialization;

namespace PsCloud
{
    /// <summary>
    /// A survey's name and the folder that holds it; the list of them is kept as JSON in the
    /// settings.
    /// </summary>
    [DataContract]
    public class SurveyLocation
    {
        [DataMember]
        public string location;
        [DataMember]
        public string surveyName;

        public SurveyLocation(string location, string surveyName)
        {
            this.location = location;
            this.surveyName = surveyName;
        }
    }
}
