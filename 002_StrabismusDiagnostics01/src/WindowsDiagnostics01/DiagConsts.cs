/*
 * String names for tasks and measurement lists; the patient names match the literals
 * HessScreenTableResult passes to MeasureData.GetList, so a change here must also be made there.
 */
namespace WindowsDiagnostics01
{
    public class DiagConsts
    {
        public const string HessScreen = "HessScreen";
        public const string Rozbor = "Rozbor";

        public const string stimulus = "Stimulus";

        public const string patientLeft = "PatientLeft";
        public const string patientRight = "PatientRight";
        public const string patientLeftRot = "PatientLeftRot";
        public const string patientRightRot = "PatientRightRot";

        public const string patientLeftInfo = "PatientLeftInfo";
        public const string patientRightInfo = "PatientRightInfo";

        public const string patientRightLeft = "PatientRightLeft";
    }
}
