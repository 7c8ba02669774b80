/*
 * Implements the common tweening curves as pure functions of elapsed step, total steps, start
 * value and change, each returning StartValue plus some fraction of ValueChange that the curve
 * shapes. Get maps an EaseType value to a Func delegate, so callers can pick a curve from data and
 * evaluate it every frame. Most curves first normalize CurrentStep to t = step/total by
 * reassigning the parameter inside the expression. The InOut halves instead map it to 0..2.
 * Bounce_In and the Bounce_InOut halves are built by mirroring Bounce_Out. No state is kept
 * between calls.
 */
using System;

using UnityEngine;

namespace TorlaBex
{
    /////////////////////////////////////////////////////////////////////////
    // 缓动曲线
    // 
    // Timefactor      The time elapsed since animation start, between 0 and duration.
    // StartValue      The initial value to start the animation from.
    // ValueChange     The difference between start and destination value.
    // Duration        The total duration of the animation.
    // ReturnValue     The current value of the tween.
    /////////////////////////////////////////////////////////////////////////
    public static class Easing
    {
        // 函数化曲线类型.
        //
        // 说明: TotalSteps 可以在外部计算传入或内部计算出.
        public delegate float Func(float CurrentStep, float TotalSteps, float StartValue, float ValueChange);

        /////////////////////////////////////////////////////////////////////////
        // 方法.
        /////////////////////////////////////////////////////////////////////////
        // 根据缓动曲线类型获取对应的缓动函数的接口指针
        public static Func Get(EaseType type)
        {
            // Each call allocates a new delegate. EaseType.None and any value without a case both
            // give None, which jumps straight to the end value.
            switch (type)
            {
                case EaseType.None: return new Func(None);
                case EaseType.Linear: return new Func(Easing.Linear);
                case EaseType.SineIn: return new Func(Easing.Sin_In);
                case EaseType.SineOut: return new Func(Easing.Sin_Out);
                case EaseType.SineInOut: return new Func(Easing.Sin_InOut);
                case EaseType.QuadIn: return new Func(Easing.Quadratic_In);
                case EaseType.QuadOut: return new Func(Easing.Quadratic_Out);
                case EaseType.QuadInOut: return new Func(Easing.Quadratic_InOut);
                case EaseType.CubicIn: return new Func(Easing.Cubic_In);
                case EaseType.CubicOut: return new Func(Easing.Cubic_Out);
                case EaseType.CubicInOut: return new Func(Easing.Cubic_InOut);
                case EaseType.QuartIn: return new Func(Easing.Quartic_In);
                case EaseType.QuartOut: return new Func(Easing.Quartic_Out);
                case EaseType.QuartInOut: return new Func(Easing.Quartic_InOut);
                case EaseType.QuintIn: return new Func(Easing.Quintic_In);
                case EaseType.QuintOut: return new Func(Easing.Quintic_Out);
                case EaseType.QuintInOut: return new Func(Easing.Quintic_InOut);
                case EaseType.ExpoIn: return new Func(Easing.Exponential_In);
                case EaseType.ExpoOut: return new Func(Easing.Exponential_Out);
                case EaseType.ExpoInOut: return new Func(Easing.Exponential_InOut);
                case EaseType.CircIn: return new Func(Easing.Circular_In);
                case EaseType.CircOut: return new Func(Easing.Circular_Out);
                case EaseType.CircInOut: return new Func(Easing.Circular_InOut);
                case EaseType.BounceIn: return new Func(Easing.Bounce_In);
                case EaseType.BounceOut: return new Func(Easing.Bounce_Out);
                case EaseType.BounceInOut: return new Func(Easing.Bounce_InOut);
                case EaseType.BackIn: return new Func(Easing.Back_In);
                case EaseType.BackOut: return new Func(Easing.Back_Out);
                case EaseType.BackInOut: return new Func(Easing.Back_InOut);
                case EaseType.ElasticIn: return new Func(Easing.Elastic_In);
                case EaseType.ElasticOut: return new Func(Easing.Elastic_Out);
                case EaseType.ElasticInOut: return new Func(Easing.Elastic_InOut);
                default: return new Func(None);
            }
        }

        // 无缓动, 直接返回终值
        private static float None(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Ignores the step and the total, so the tween sits at StartValue + ValueChange from
            // its first frame; here even a TotalSteps of 0 is harmless.
            return ValueChange + StartValue;
        }

        // 线性曲线(恒增函数)
        public static float Linear(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Example: step 3 of 10, start 100, change 50 gives 50*0.3+100 = 115. TotalSteps must
            // be nonzero, here and in the other curves: float division by zero yields infinity or
            // NaN rather than throwing.
            return ValueChange * (CurrentStep / TotalSteps) + StartValue;
        }

        // SineIn
        public static float Sin_In(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Computes 1 - cos(t*π/2) scaled by the change. At t=0 it gives StartValue, and at t=1
            // the cosine is 0, so it gives StartValue+ValueChange; the slope is zero at the start.
            return -ValueChange * (float)System.Math.Cos(CurrentStep / TotalSteps * (System.Math.PI / 2)) + ValueChange + StartValue;
        }

        // SineOut
        public static float Sin_Out(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // sin(t*π/2) rises from 0 to 1 and has zero slope at the end; t=0.5 gives about 0.707
            // of the change.
            return ValueChange * (float)System.Math.Sin(CurrentStep / TotalSteps * (System.Math.PI / 2)) + StartValue;
        }

        // SineInOut
        public static float Sin_InOut(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Half of 1 - cos(πt). At t=0.5 the cosine is 0, so the result is exactly half the
            // change, with zero slope at both ends.
            return -ValueChange / 2 * ((float)System.Math.Cos(System.Math.PI * CurrentStep / TotalSteps) - 1) + StartValue;
        }

        // 二次曲线
        public static float Quadratic_In(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // The /= inside the first operand turns CurrentStep into t = step/total before its
            // second use, because C# evaluates operands left to right; the result is c*t²+b.
            return ValueChange * (CurrentStep /= TotalSteps) * CurrentStep + StartValue;
        }

        // 倒二次曲线
        public static float Quadratic_Out(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // -c*t*(t-2) equals c*(2t - t²), which reaches c at t=1 with zero slope; t=0.5 gives
            // 0.75 of the change.
            return -ValueChange * (CurrentStep /= TotalSteps) * (CurrentStep - 2) + StartValue;
        }

        // Linear的二次曲线组合版本
        public static float Quadratic_InOut(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Dividing by half the total maps the step into 0..2. Below 1, the result is the
            // quadratic ease-in over half the change.
            if ((CurrentStep /= TotalSteps / 2) < 1) return ValueChange / 2 * CurrentStep * CurrentStep + StartValue;
            // For the second half, the pre-decrement shifts t into 0..1 and eases out over the top
            // half. Example: step 7 of 10 gives t=1.4, then 0.4, and -c/2*(0.4*(-1.6)-1) = 0.82c.
            return ((-ValueChange / 2) * ((--CurrentStep) * (CurrentStep - 2) - 1) + StartValue);
        }

        // 三次曲线
        public static float Cubic_In(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // c*t³+b, with t normalized in the first operand before the other two reads.
            return ValueChange * (CurrentStep /= TotalSteps) * CurrentStep * CurrentStep + StartValue;
        }

        // 倒三次曲线
        public static float Cubic_Out(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Shifts t to u = t-1, which lies in -1..0, so c*(u³+1) runs from 0 to c; t=0.5 gives
            // u³ = -0.125, which is 0.875 of the change.
            return ValueChange * ((CurrentStep = CurrentStep / TotalSteps - 1) * CurrentStep * CurrentStep + 1) + StartValue;
        }

        // 三次曲线的倒数平分版本
        public static float Cubic_InOut(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Uses the same 0..2 split as Quadratic_InOut; the first half is c/2*t³.
            if ((CurrentStep /= TotalSteps / 2) < 1) return ValueChange / 2 * CurrentStep * CurrentStep * CurrentStep + StartValue;
            // The second half shifts t by -2 into -1..0, so c/2*(u³+2) runs from c/2 up to c.
            return ValueChange / 2 * ((CurrentStep -= 2) * CurrentStep * CurrentStep + 2) + StartValue;
        }

        // 四次曲线
        public static float Quartic_In(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // c*t⁴+b, with t normalized in the first operand.
            return ValueChange * (CurrentStep /= TotalSteps) * CurrentStep * CurrentStep * CurrentStep + StartValue;
        }

        // 倒四次曲线
        public static float Quartic_Out(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // With u = t-1, the expression -c*(u⁴-1) equals c*(1-u⁴), which reaches c at u=0.
            return -ValueChange * ((CurrentStep = CurrentStep / TotalSteps - 1) * CurrentStep * CurrentStep * CurrentStep - 1) + StartValue;
        }

        // 四次曲线的倒数平分版本
        public static float Quartic_InOut(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // The first half is c/2*t⁴ for t in 0..1.
            if ((CurrentStep /= TotalSteps / 2) < 1) return ValueChange / 2 * CurrentStep * CurrentStep * CurrentStep * CurrentStep + StartValue;
            // In the second half, u = t-2 lies in -1..0, and -c/2*(u⁴-2) runs from c/2 at u=-1 to
            // c at u=0.
            return -ValueChange / 2 * ((CurrentStep -= 2) * CurrentStep * CurrentStep * CurrentStep - 2) + StartValue;
        }

        // 五次曲线
        public static float Quintic_In(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // c*t⁵+b, with t normalized in the first operand.
            return ValueChange * (CurrentStep /= TotalSteps) * CurrentStep * CurrentStep * CurrentStep * CurrentStep + StartValue;
        }

        // 倒五次曲线
        public static float Quintic_Out(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // The odd power keeps the sign of u = t-1, so u⁵+1 runs from 0 to 1; the shape matches
            // Cubic_Out, only steeper.
            return ValueChange * ((CurrentStep = CurrentStep / TotalSteps - 1) * CurrentStep * CurrentStep * CurrentStep * CurrentStep + 1) + StartValue;
        }

        // 五次曲线的倒数平分版本
        public static float Quintic_InOut(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // The first half is c/2*t⁵; the second half shifts t by -2 exactly as Cubic_InOut
            // does.
            if ((CurrentStep /= TotalSteps / 2) < 1) return ValueChange / 2 * CurrentStep * CurrentStep * CurrentStep * CurrentStep * CurrentStep + StartValue;
            return ValueChange / 2 * ((CurrentStep -= 2) * CurrentStep * CurrentStep * CurrentStep * CurrentStep + 2) + StartValue;
        }

        // 指数衰减(负方向)，后阶段衰减过度
        public static float Exponential_In(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // 2^(10(t-1)) is about 0.001 (2^-10) at t=0 rather than 0, so step 0 is special-cased
            // to return StartValue exactly; at t=1 the power is 1 and the end value comes out
            // exact.
            return CurrentStep == 0 ? StartValue : ValueChange * (float)System.Math.Pow(2, 10 * (CurrentStep / TotalSteps - 1)) + StartValue;
        }

        // 指数衰减(反方向)，中阶段衰减过度
        public static float Exponential_Out(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // 1 - 2^(-10t) only reaches about 0.999 at t=1, so the final step returns the exact
            // end value. The test is an exact float comparison, so it fires only when CurrentStep
            // equals TotalSteps.
            return (CurrentStep == TotalSteps) ? StartValue + ValueChange : ValueChange * (-(float)System.Math.Pow(2, -10 * CurrentStep / TotalSteps) + 1) + StartValue;
        }

        // 指数形式组合的（负方向 + 反方向）
        public static float Exponential_InOut(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Both ends are pinned before normalizing, because the exponential halves never reach
            // exactly 0 or the full change.
            if (CurrentStep == 0) return StartValue;
            if (CurrentStep == TotalSteps) return StartValue + ValueChange;
            // In the first half, c/2*2^(10(t-1)) grows to c/2 at the midpoint.
            if ((CurrentStep /= TotalSteps / 2) < 1) return ValueChange / 2 * (float)System.Math.Pow(2, 10 * (CurrentStep - 1)) + StartValue;
            // In the second half, the pre-decrement maps t into 0..1, giving c/2*(2 - 2^(-10t)),
            // which climbs from c/2 toward c.
            return ValueChange / 2 * (-(float)System.Math.Pow(2, -10 * --CurrentStep) + 2) + StartValue;
        }

        // 圆弧曲线，圆弧模拟（负方向）
        public static float Circular_In(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Follows the quarter circle 1 - sqrt(1-t²). A CurrentStep beyond ±TotalSteps makes
            // the root's argument negative and the result NaN.
            return -ValueChange * ((float)System.Math.Sqrt(1 - (CurrentStep /= TotalSteps) * CurrentStep) - 1) + StartValue;
        }

        // 圆弧曲线（反方向）
        public static float Circular_Out(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // With u = t-1 in -1..0, sqrt(1-u²) climbs from 0 to 1; t=0.5 gives sqrt(0.75), about
            // 0.866 of the change.
            return ValueChange * (float)System.Math.Sqrt(1 - (CurrentStep = CurrentStep / TotalSteps - 1) * CurrentStep) + StartValue;
        }

        // 圆弧曲线，对折版
        public static float Circular_InOut(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // When t (in 0..2) is below 1, the result is a half-size Circular_In.
            if ((CurrentStep /= TotalSteps / 2) < 1) return -ValueChange / 2 * ((float)System.Math.Sqrt(1 - CurrentStep * CurrentStep) - 1) + StartValue;
            // In the second half, u = t-2 lies in -1..0, and c/2*(sqrt(1-u²)+1) runs from c/2 to
            // c.
            return ValueChange / 2 * ((float)System.Math.Sqrt(1 - (CurrentStep -= 2) * CurrentStep) + 1) + StartValue;
        }

        // 回弹曲线，负方向
        public static float Bounce_In(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Runs Bounce_Out backward in time and flips it. Step 0 reads Bounce_Out at its end
            // (the full change), so the result starts at StartValue. The inner start is 0, so
            // StartValue is added only once.
            return ValueChange - Bounce_Out(TotalSteps - CurrentStep, TotalSteps, 0, ValueChange) + StartValue;
        }

        // 回弹曲线，反方向
        public static float Bounce_Out(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Builds the curve from four parabola arcs that each meet 1 at their edges. 7.5625 is
            // (11/4)², so at t = 4/11 the first arc gives exactly 1. Later arcs are centered at
            // 6/11, 9/11 and 21/22 and drop to 0.75, 0.9375 and 0.984375, so the bounces shrink.
            if ((CurrentStep /= TotalSteps) < (4 / 11.0))
            {
                return ValueChange * (7.5625f * CurrentStep * CurrentStep) + StartValue;
            }
            if (CurrentStep < (8 / 11.0f))
            {
                // Check at the left edge t=4/11: the offset is -2/11, 7.5625*4/121 = 0.25, and
                // adding 0.75 gives 1, so this arc joins the first.
                return ValueChange * (7.5625f * (CurrentStep -= (6 / 11.0f)) * CurrentStep + .75f) + StartValue;
            }
            if (CurrentStep < (10 / 11.0f))
            {
                // At t=8/11 the offset is -1/11, 7.5625/121 = 0.0625, and adding 0.9375 gives 1.
                return ValueChange * (7.5625f * (CurrentStep -= (9 / 11.0f)) * CurrentStep + .9375f) + StartValue;
            }
            // The last arc spans 10/11..1. Both edges lie ±1/22 from its center, and 7.5625/484 =
            // 0.015625, so it lands on exactly 1 at t=1.
            return ValueChange * (7.5625f * (CurrentStep -= (21 / 22.0f)) * CurrentStep + .984375f) + StartValue;
        }

        // 组合形式
        public static float Bounce_InOut(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Doubling the step squeezes a full Bounce_In into the first half, and the factor 0.5
            // halves its amplitude.
            if (CurrentStep < TotalSteps / 2) return Bounce_In(CurrentStep * 2, TotalSteps, 0, ValueChange) * .5f + StartValue;
            // CurrentStep*2 - TotalSteps restarts time at 0 at the midpoint. The half-size
            // Bounce_Out is lifted by c/2, so it continues from where the first half ended.
            return Bounce_Out(CurrentStep * 2 - TotalSteps, TotalSteps, 0, ValueChange) * .5f + ValueChange * .5f + StartValue;
        }

        // 回曲线, 负方向
        public static float Back_In(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Uses overshoot s = 1.70158, with 2.70158 = s+1. t²((s+1)t - s) goes negative before
            // climbing; t=0.5 gives 0.25*(1.35079-1.70158), about -0.088 of the change, a dip
            // behind StartValue.
            return ValueChange * (CurrentStep /= TotalSteps) * CurrentStep * ((2.70158f) * CurrentStep - 1.70158f) + StartValue;
        }

        // 回弹曲线, 反方向
        public static float Back_Out(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // Mirrors Back_In with u = t-1. u²((s+1)u + s) + 1 overshoots past the end value, then
            // settles at 1 when u=0.
            return ValueChange * ((CurrentStep = CurrentStep / TotalSteps - 1) * CurrentStep * ((2.70158f) * CurrentStep + 1.70158f) + 1) + StartValue;
        }

        // 回弹曲线, 组合形式
        public static float Back_InOut(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // s is scaled by 1.525, to about 2.595, in whichever branch runs. Only one branch
            // executes per call, so the scaling happens once.
            float s = (1.70158f);
            if ((CurrentStep /= TotalSteps / 2) < 1) return ValueChange / 2 * (CurrentStep * CurrentStep * (((s *= (1.525f)) + 1) * CurrentStep - s)) + StartValue;
            // In the second half, u = t-2 lies in -1..0; c/2*(u²((s+1)u+s)+2) overshoots, then
            // ends at c.
            return ValueChange / 2 * ((CurrentStep -= 2) * CurrentStep * (((s *= (1.525f)) + 1) * CurrentStep + s) + 2) + StartValue;
        }

        // 弹力曲线, 负方向
        public static float Elastic_In(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            // p is the oscillation period and a the amplitude. p starts at 0 and a equals
            // ValueChange, so the default period of 0.3 of TotalSteps is the one used.
            float s = (1.70158f); float p = 0; float a = ValueChange;
            // Step 0 and t == 1 return the exact ends before the oscillation formula runs.
            if (CurrentStep == 0) return StartValue; if ((CurrentStep /= TotalSteps) == 1) return StartValue + ValueChange;
            if (p == 0) p = TotalSteps * 0.3f;
            // For a nonzero ValueChange, both branches leave s = p/4: a negative change takes the
            // first branch, and a positive one gets p/(2π)*asin(1) = p/4.
            if (a < Mathf.Abs(ValueChange)) { a = ValueChange; s = p / 4; }
            else s = p / (2 * Mathf.PI) * Mathf.Asin(ValueChange / a);
            // After t -= 1, t*TotalSteps is the time left before the end. At u=0 the sine is
            // sin(-π/2) = -1, so the result is StartValue + a. Earlier swings are scaled down by
            // 2^(10u).
            return -(a * Mathf.Pow(2, 10 * (CurrentStep -= 1)) * Mathf.Sin((CurrentStep * TotalSteps - s) * (2 * Mathf.PI) / p)) + StartValue;
        }

        // 弹力曲线, 反方向
        public static float Elastic_Out(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            float s = (1.70158f); float p = 0; float a = ValueChange;
            if (CurrentStep == 0) return StartValue; if ((CurrentStep /= TotalSteps) == 1) return StartValue + ValueChange;
            if (p == 0) p = TotalSteps * 0.3f;
            if (a < Mathf.Abs(ValueChange)) { a = ValueChange; s = p / 4; }
            else s = p / (2 * Mathf.PI) * Mathf.Asin(ValueChange / a);
            // 2^(-10t) shrinks the oscillation around the end value. At t=0 the sine is sin(-π/2)
            // = -1, so the term is -a and the formula starts from StartValue.
            return a * Mathf.Pow(2, -10 * CurrentStep) * Mathf.Sin((CurrentStep * TotalSteps - s) * (2 * Mathf.PI) / p) + ValueChange + StartValue;
        }

        // 弹力曲线, 组合形式
        public static float Elastic_InOut(float CurrentStep, float TotalSteps, float StartValue, float ValueChange)
        {
            float s = (1.70158f); float p = 0; float a = ValueChange;
            // Here t is counted in half-totals, so t == 2 is the final step and returns the exact
            // end.
            if (CurrentStep == 0) return StartValue; if ((CurrentStep /= TotalSteps / 2) == 2) return StartValue + ValueChange;
            // The InOut form uses a longer period, 0.45 of TotalSteps.
            if (p == 0) p = TotalSteps * (.3f * 1.5f);
            if (a < Mathf.Abs(ValueChange)) { a = ValueChange; s = p / 4; }
            else s = p / (2 * Mathf.PI) * Mathf.Asin(ValueChange / a);
            // The first half is a half-amplitude Elastic_In, with time measured back from the
            // midpoint.
            if (CurrentStep < 1) return -.5f * (a * Mathf.Pow(2, 10 * (CurrentStep -= 1)) * Mathf.Sin((CurrentStep * TotalSteps - s) * (2 * Mathf.PI) / p)) + StartValue;
            // The second half is a half-amplitude decaying oscillation that settles on StartValue
            // + ValueChange.
            return a * Mathf.Pow(2, -10 * (CurrentStep -= 1)) * Mathf.Sin((CurrentStep * TotalSteps - s) * (2 * Mathf.PI) / p) * .5f + ValueChange + StartValue;
        }
    }
}
