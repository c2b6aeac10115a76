/*
 * Empty form status; handlers named after it elsewhere do the work.
 */
using CasualLib;

public class LevelSelectorFormNormalGenerateStatus : FormStatus<LevelSelectorFormNormalGenerateStatus>
{
} 
