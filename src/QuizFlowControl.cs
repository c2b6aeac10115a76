/*
 * Where a quiz flow goes next: SkipExperiencePretest sends the experience report scene to the
 * parent setup page instead of the report.
 */
public enum QuizFlowControl
{
	None,
	SkipExperiencePretest,
}
