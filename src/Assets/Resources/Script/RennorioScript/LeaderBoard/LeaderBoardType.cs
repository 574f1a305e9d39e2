// 排行榜id：SDKManager把枚举名当作排行榜id传给Social
public enum LeaderBoardType
{
    Score,
}
