/*
 * Root segment of MultipartWithLoop. It creates Port_1 and Port_2, builds the activation
 * subscription on Port_1, and then creates and starts the inner scope. It waits Blocked until that
 * scope finishes, then commits and ends the service. Creating the scope and starting it are
 * separate progress steps, so a run paused between them restarts at StartContext without creating
 * the scope again.
 */
#pragma warning disable 1591
namespace BizMock.Samples {
    
    internal sealed partial class MultipartWithLoop {

        public Microsoft.XLANGs.Core.StopConditions segment0(Microsoft.XLANGs.Core.StopConditions stopOn) {
            Microsoft.XLANGs.Core.Segment segment = this._segments[0];
            Microsoft.XLANGs.Core.Context context = ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[0]));
            __MultipartWithLoop_1 scope1 = ((__MultipartWithLoop_1)(this._stateMgrs[1]));
            __MultipartWithLoop_root_0 rootScope = ((__MultipartWithLoop_root_0)(this._stateMgrs[0]));
            switch (segment.Progress) {
                case 0:
                    this.Port_1 = new PortType_1(0, this);
                    this.Port_2 = new PortType_2(1, this);
                    context.PrologueCompleted = true;
                    rootScope.__subWrapper0 = new Microsoft.XLANGs.Core.SubscriptionWrapper(this.ActivationSubGuids[0], this.Port_1, this);
                    if (!this.PostProgressInc(segment, context, 1)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // If the caller asked to stop once initialized, return after progress 1 is
                    // saved, so the next run starts at case 1.
                    if (((stopOn 
                                & Microsoft.XLANGs.Core.StopConditions.Initialized) 
                                != 0)) {
                        return Microsoft.XLANGs.Core.StopConditions.Initialized;
                    }
                    goto case 1;
                case 1:
                    scope1 = new __MultipartWithLoop_1(this);
                    this._stateMgrs[1] = scope1;
                    if (!this.PostProgressInc(segment, context, 2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 2;
                case 2:
                    context.StartContext(segment, scope1);
                    if (!this.PostProgressInc(segment, context, 3)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Parked at progress 3 until the inner scope reports that it has finished.
                    return Microsoft.XLANGs.Core.StopConditions.Blocked;
                case 3:
                    if (!context.CleanupAndPrepareToCommit(segment)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PostProgressInc(segment, context, 4)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 4;
                case 4:
                    scope1.Finally();
                    // Passes slot 0, the same root context that context already holds.
                    this.ServiceDone(segment, ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[0])));
                    context.OnCommit();
                    break;
            }
            return Microsoft.XLANGs.Core.StopConditions.Completed;
        }
    }
}
#pragma warning restore 1591
