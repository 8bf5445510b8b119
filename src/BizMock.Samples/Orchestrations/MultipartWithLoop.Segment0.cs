#pragma warning disable 1591
namespace BizMock.Samples {
    
    internal sealed partial class MultipartWithLoop {

        public Microsoft.XLANGs.Core.StopConditions segment0(Microsoft.XLANGs.Core.StopConditions stopOn) {
            Microsoft.XLANGs.Core.Segment seg0 = this._segments[0];
            Microsoft.XLANGs.Core.Context ctx1 = ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[0]));
            __MultipartWithLoop_1 ContextOfSeg12 = ((__MultipartWithLoop_1)(this._stateMgrs[1]));
            __MultipartWithLoop_root_0 ContextOfSeg03 = ((__MultipartWithLoop_root_0)(this._stateMgrs[0]));
            switch (seg0.Progress) {
                case 0:
                    this.Port_1 = new PortType_1(0, this);
                    this.Port_2 = new PortType_2(1, this);
                    ctx1.PrologueCompleted = true;
                    ContextOfSeg03.__subWrapper0 = new Microsoft.XLANGs.Core.SubscriptionWrapper(this.ActivationSubGuids[0], this.Port_1, this);
                    if (!this.PostProgressInc(seg0, ctx1, 1)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    if (((stopOn 
                                & Microsoft.XLANGs.Core.StopConditions.Initialized) 
                                != 0)) {
                        return Microsoft.XLANGs.Core.StopConditions.Initialized;
                    }
                    goto case 1;
                case 1:
                    ContextOfSeg12 = new __MultipartWithLoop_1(this);
                    this._stateMgrs[1] = ContextOfSeg12;
                    if (!this.PostProgressInc(seg0, ctx1, 2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 2;
                case 2:
                    ctx1.StartContext(seg0, ContextOfSeg12);
                    if (!this.PostProgressInc(seg0, ctx1, 3)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    return Microsoft.XLANGs.Core.StopConditions.Blocked;
                case 3:
                    if (!ctx1.CleanupAndPrepareToCommit(seg0)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PostProgressInc(seg0, ctx1, 4)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 4;
                case 4:
                    ContextOfSeg12.Finally();
                    this.ServiceDone(seg0, ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[0])));
                    ctx1.OnCommit();
                    break;
            }
            return Microsoft.XLANGs.Core.StopConditions.Completed;
        }
    }
}
#pragma warning restore 1591
