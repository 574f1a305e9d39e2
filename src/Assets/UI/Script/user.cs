// 排行榜服务器返回的一行（rankList里的一项）
public class user
{
    public string userName;
    public int score;
    public string occupation;//使用的角色
}
