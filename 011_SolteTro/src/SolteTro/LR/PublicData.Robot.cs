// The hosted-robot manager PublicData holds for the whole program (MainFrm and the robot pieces read it); no file
// creates it, so PublicData does.
namespace SolteTro.LR
{
    public partial class PublicData
    {
        public static TuoGuanRobot tuoGuanRobotManage = new TuoGuanRobot();
    }
}
