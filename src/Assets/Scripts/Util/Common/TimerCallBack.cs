// Timer在开始、每帧、完成、结束、被杀掉时回调，参数是这个Timer自己
public delegate void TimerCallBack(Timer timer);
