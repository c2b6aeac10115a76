/*
 * Empty game status type; all its behaviour comes from GameStatus.
 */
using CasualLib;

public class BuyStatus : GameStatus<BuyStatus>
{

}
