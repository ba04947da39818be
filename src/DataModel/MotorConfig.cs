/*
 * Describes the motion parameters of six motors and the settings they share, persisted as XML. The
 * single instance from MotorConfigV first fills built-in defaults in InitSetting. Then, if the XML
 * file gives a motors array, the file's values replace those defaults. SaveConfig serialises the
 * current object back to the same file. Motors are found by MotorName through the string indexer;
 * entries 2 to 4 share one MotorIndexs value and differ in Steps, one per filter position.
 */
using CommonTool;

namespace DataModel
{
    /// <summary>
    /// Plain data for one motor move; several entries may carry the same MotorIndexs value.
    /// </summary>
    public class MotorMoveInfo
    {
        public byte MotorIndexs;
        public string MotorName = "";
        public ushort StartFrequence = 0;//起始速度
        public ushort StopFrequence = 0;//停止速度
        public int Steps = 0;//步数
        public ushort AddSubtractStep = 0;//升降频步长
        public int WaitMoveTime = 0;//延时
        public bool ResetPosition = true; //默认先回原点
    }

    public class MotorConfig
    {
        public ushort RotaryEncoderStep = GlobalDefine.MotorConfig_RotaryEncoderStep;         
        public int ConvolveUseTimes = GlobalDefine.MotorConfig_ConvolveUseTimes;
        public MotorMoveInfo[] motors = new MotorMoveInfo[6];
        #region Singleton
        private static MotorConfig _MotorConfigV = null;
        /// <summary>
        /// Static, so it is shared by every MotorConfig construction, including those made while
        /// the file is being read.
        /// </summary>
        private static bool _Loading = false;

        private MotorConfig()
        {
            this.InitSetting();
            // XmlSerializer calls this constructor again while loading; only the outer call loads.
            if (!_Loading)
            {
                _Loading = true;
                this.LoadConfig();
                _Loading = false;
            }
        }

        public static MotorConfig MotorConfigV
        {
            get
            {
                if (_MotorConfigV == null)
                {
                    _MotorConfigV = new MotorConfig();
                }
                return _MotorConfigV;
            }
        }
        #endregion

        public MotorMoveInfo this[string name]
        {
            get
            {
                // A fresh default object is returned when no name matches, never null, and changes
                // to it are not kept. A found entry is the stored object itself, so edits to it
                // are saved by the next SaveConfig.
                MotorMoveInfo motor = new MotorMoveInfo();
                if (this.motors != null && this.motors.Length > 0)
                {
                    for (int i = 0; i < this.motors.Length; i++)
                    {
                        // The loop does not stop at a match, so with duplicate names the last one
                        // is returned.
                        if (this.motors[i].MotorName == name)
                        {
                            motor = this.motors[i];
                        }
                    }
                }
                return motor;
            }
        }

        private void InitSetting()
        {
            // Every slot gets the common speed, ramp and delay defaults before the per-motor
            // names, indexes and steps are set below.
            for (int i = 0; i < this.motors.Length; i++)
            {
                this.motors[i] = new MotorMoveInfo();
                this.motors[i].StartFrequence = GlobalDefine.MotorConfig_StartFrequence;
                this.motors[i].StopFrequence = GlobalDefine.MotorConfig_StopFrequence;
                this.motors[i].AddSubtractStep = GlobalDefine.MotorConfig_AddSubtractStep;
                this.motors[i].WaitMoveTime = GlobalDefine.MotorConfig_WaitMoveTime;
                this.motors[0].ResetPosition = true;
            }
            //0号电机--滤纸预紧
            this.motors[0].MotorIndexs = GlobalDefine.MotorConfig_PaperFilterMotorIndex;
            this.motors[0].MotorName = "滤纸预紧电机";
            this.motors[0].Steps = GlobalDefine.MotorConfig_PaperFilterStep;

            //1号电机--卷纸
            this.motors[1].MotorIndexs = GlobalDefine.MotorConfig_ConvolveMotorIndex;
            this.motors[1].MotorName = "卷纸电机";
            this.motors[1].Steps = GlobalDefine.MotorConfig_ConvolveMotorStep;

            // 2号电机--滤光片
            this.motors[2].MotorIndexs = GlobalDefine.MotorConfig_FilterMotorIndex;
            this.motors[2].MotorName = "滤光片电机-1";
            this.motors[2].Steps = GlobalDefine.MotorConfig_FilterStepOne;

            this.motors[3].MotorIndexs = GlobalDefine.MotorConfig_FilterMotorIndex;
            this.motors[3].MotorName = "滤光片电机-2";
            this.motors[3].Steps = GlobalDefine.MotorConfig_FilterStepTwo;

            this.motors[4].MotorIndexs = GlobalDefine.MotorConfig_FilterMotorIndex;
            this.motors[4].MotorName = "滤光片电机-3";
            this.motors[4].Steps = GlobalDefine.MotorConfig_FilterStepThree;

            //3号电机--标样
            this.motors[5].MotorIndexs = GlobalDefine.MotorConfig_StandardSampleMotorIndex;
            this.motors[5].MotorName = "标样电机";
            this.motors[5].Steps = GlobalDefine.MotorConfig_StandardSampleStep;
        }


        public void SaveConfig()
        {
            SerializeMange<MotorConfig>.XMLSerialize(this, GlobalDefine.MotorConfig_ConfigFileName);
        }

        private void LoadConfig()
        {
            MotorConfig config = SerializeMange<MotorConfig>.XMLDeserialize(GlobalDefine.MotorConfig_ConfigFileName);
            // A null result or one with null motors keeps every default from InitSetting.
            // Otherwise the two shared values and the whole motors array come from the file,
            // whatever its length.
            if ((null != config) && (null != config.motors))
            {
                this.RotaryEncoderStep = config.RotaryEncoderStep;
                this.ConvolveUseTimes = config.ConvolveUseTimes;
                this.motors = config.motors;
            }

        }

       

    }
}
