// 成就id：SDKManager.ReportProgress把枚举名当作成就id传给Social（上传成就的功能已关闭，还没有成就）
public enum AchievementType
{
}
