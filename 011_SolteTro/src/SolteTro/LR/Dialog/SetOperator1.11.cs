using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    // Token: 0x0200039E RID: 926
    public partial class SetOperatorFrm : Form
    {
        // Token: 0x0200039F RID: 927
        public enum operatorkind : long
        {
            // Token: 0x0400241B RID: 9243
            k0,
            // Token: 0x0400241C RID: 9244
            k1,
            // Token: 0x0400241D RID: 9245
            k2,
            // Token: 0x0400241E RID: 9246
            k3 = 4L,
            // Token: 0x0400241F RID: 9247
            k4 = 8L,
            // Token: 0x04002420 RID: 9248
            k5 = 16L,
            // Token: 0x04002421 RID: 9249
            k6 = 32L,
            // Token: 0x04002422 RID: 9250
            k7 = 64L,
            // Token: 0x04002423 RID: 9251
            k8 = 128L,
            // Token: 0x04002424 RID: 9252
            k9 = 256L,
            // Token: 0x04002425 RID: 9253
            k10 = 512L,
            // Token: 0x04002426 RID: 9254
            k11 = 1024L,
            // Token: 0x04002427 RID: 9255
            k12 = 2048L,
            // Token: 0x04002428 RID: 9256
            k13 = 4096L,
            // Token: 0x04002429 RID: 9257
            k14 = 8192L,
            // Token: 0x0400242A RID: 9258
            k15 = 16384L,
            // Token: 0x0400242B RID: 9259
            k16 = 32768L,
            // Token: 0x0400242C RID: 9260
            k17 = 65536L,
            // Token: 0x0400242D RID: 9261
            k18 = 131072L,
            // Token: 0x0400242E RID: 9262
            k19 = 262144L,
            // Token: 0x0400242F RID: 9263
            k20 = 524288L,
            // Token: 0x04002430 RID: 9264
            k21 = 1048576L,
            // Token: 0x04002431 RID: 9265
            k22 = 2097152L,
            // Token: 0x04002432 RID: 9266
            k23 = 4194304L,
            // Token: 0x04002433 RID: 9267
            k24 = 8388608L,
            // Token: 0x04002434 RID: 9268
            k25 = 16777216L,
            // Token: 0x04002435 RID: 9269
            k26 = 33554432L,
            // Token: 0x04002436 RID: 9270
            k27 = 67108864L,
            // Token: 0x04002437 RID: 9271
            k28 = 134217728L,
            // Token: 0x04002438 RID: 9272
            k29 = 268435456L,
            // Token: 0x04002439 RID: 9273
            k30 = 536870912L,
            // Token: 0x0400243A RID: 9274
            k31 = 1073741824L,
            // Token: 0x0400243B RID: 9275
            k32 = 2147483648L,
            // Token: 0x0400243C RID: 9276
            k33 = 4294967296L,
            // Token: 0x0400243D RID: 9277
            k34 = 8589934592L,
            // Token: 0x0400243E RID: 9278
            k35 = 17179869184L,
            // Token: 0x0400243F RID: 9279
            k36 = 34359738368L,
            // Token: 0x04002440 RID: 9280
            k37 = 68719476736L,
            // Token: 0x04002441 RID: 9281
            k38 = 137438953472L,
            // Token: 0x04002442 RID: 9282
            k39 = 274877906944L,
            // Token: 0x04002443 RID: 9283
            k40 = 549755813888L,
            // Token: 0x04002444 RID: 9284
            k41 = 1099511627776L,
            // Token: 0x04002445 RID: 9285
            k42 = 2199023255552L,
            // Token: 0x04002446 RID: 9286
            k43 = 4398046511104L,
            // Token: 0x04002447 RID: 9287
            k44 = 8796093022208L,
            // Token: 0x04002448 RID: 9288
            k45 = 17592186044416L,
            // Token: 0x04002449 RID: 9289
            k46 = 35184372088832L,
            // Token: 0x0400244A RID: 9290
            k47 = 70368744177664L,
            // Token: 0x0400244B RID: 9291
            k48 = 140737488355328L,
            // Token: 0x0400244C RID: 9292
            k49 = 281474976710656L,
            // Token: 0x0400244D RID: 9293
            k50 = 562949953421312L,
            // Token: 0x0400244E RID: 9294
            k51 = 1125899906842624L,
            // Token: 0x0400244F RID: 9295
            k52 = 2251799813685248L,
            // Token: 0x04002450 RID: 9296
            k53 = 4503599627370496L,
            // Token: 0x04002451 RID: 9297
            k54 = 9007199254740992L,
            // Token: 0x04002452 RID: 9298
            k55 = 18014398509481984L,
            // Token: 0x04002453 RID: 9299
            k56 = 36028797018963968L,
            // Token: 0x04002454 RID: 9300
            k57 = 72057594037927936L,
            // Token: 0x04002455 RID: 9301
            k58 = 144115188075855872L,
            // Token: 0x04002456 RID: 9302
            k59 = 288230376151711744L,
            // Token: 0x04002457 RID: 9303
            k60 = 576460752303423488L,
            // Token: 0x04002458 RID: 9304
            k61 = 1152921504606846976L,
            // Token: 0x04002459 RID: 9305
            k62 = 2305843009213693952L,
            // Token: 0x0400245A RID: 9306
            k63 = 4611686018427387904L,
            // Token: 0x0400245B RID: 9307
            All = -9223372036854775807L,
            // Push-account management and chat, which MainFrm.9 names: no file gives their bits, so no operator holds them.
            地推号管理 = 0L, 聊天 = 0L
        }
    }
}
