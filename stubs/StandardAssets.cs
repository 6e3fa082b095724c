// Small replacements of the Standard Assets types that FirstPersonController calls, written from
// its calls: mouse look with the cursor lock, the field-of-view kick, the head bob and the landing
// dip. They are not the Standard Assets.
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    // The mouse turns the body about the vertical axis and tilts the camera within the limits.
    [Serializable]
    public class MouseLook
    {
        public float XSensitivity = 2f;
        public float YSensitivity = 2f;
        public float MinimumX = -90f;
        public float MaximumX = 90f;
        public bool lockCursor = true;
        private Quaternion m_CharacterRot;
        private Quaternion m_CameraRot;
        private float m_Pitch;

        public void Init(Transform character, Transform camera)
        {
            m_CharacterRot = character.localRotation;
            m_CameraRot = camera.localRotation;
        }

        public void LookRotation(Transform character, Transform camera)
        {
            m_CharacterRot *= Quaternion.Euler(0, CrossPlatformInputManager.GetAxis("Mouse X") * XSensitivity, 0);
            m_Pitch = Math.Clamp(m_Pitch - CrossPlatformInputManager.GetAxis("Mouse Y") * YSensitivity, MinimumX, MaximumX);
            character.localRotation = m_CharacterRot;
            camera.localRotation = m_CameraRot * Quaternion.Euler(m_Pitch, 0, 0);
        }

        public void SetCursorLock(bool value)
        {
            lockCursor = value;
            UpdateCursorLock();
        }

        public void UpdateCursorLock()
        {
            Cursor.lockState = lockCursor ? CursorLockMode.Locked : CursorLockMode.None;
        }
    }
}

namespace UnityStandardAssets.Utility
{
    // Widens the field of view by FOVIncrease, or brings it back, at an even pace.
    [Serializable]
    public class FOVKick
    {
        public float FOVIncrease = 3f;
        public float TimeToIncrease = 1f;
        public float TimeToDecrease = 1f;
        private Camera m_Camera;
        private float m_OriginalFov;

        public void Setup(Camera camera)
        {
            m_Camera = camera;
            m_OriginalFov = camera.fieldOfView;
        }

        public IEnumerator FOVKickUp() => Kick(m_OriginalFov + FOVIncrease, TimeToIncrease);

        public IEnumerator FOVKickDown() => Kick(m_OriginalFov, TimeToDecrease);

        private IEnumerator Kick(float target, float duration)
        {
            float step = FOVIncrease * Time.deltaTime / duration;
            while (m_Camera.fieldOfView != target)
            {
                float fov = m_Camera.fieldOfView;
                m_Camera.fieldOfView = Math.Abs(target - fov) <= step ? target : fov + Math.Sign(target - fov) * step;
                yield return null;
            }
        }
    }

    // Sways the camera once side to side every two steps and bobs it up and down on each step.
    [Serializable]
    public class CurveControlledBob
    {
        public float HorizontalBobRange = 0.1f;
        public float VerticalBobRange = 0.1f;
        private Vector3 m_Origin;
        private float m_Interval;
        private float m_Cycle;

        public void Setup(Camera camera, float bobBaseInterval)
        {
            m_Origin = camera.transform.localPosition;
            m_Interval = bobBaseInterval;
        }

        public Vector3 DoHeadBob(float speed)
        {
            m_Cycle = (m_Cycle + speed * Time.deltaTime / (2 * m_Interval)) % 1f;
            double a = m_Cycle * 2 * Math.PI;
            return m_Origin + new Vector3((float)Math.Sin(a) * HorizontalBobRange, (float)Math.Abs(Math.Sin(a)) * VerticalBobRange, 0);
        }
    }

    // Dips by BobAmount over BobDuration and comes back over the same time, as on landing.
    [Serializable]
    public class LerpControlledBob
    {
        public float BobDuration = 0.2f;
        public float BobAmount = 0.1f;
        private float m_Offset;

        public float Offset() => m_Offset;

        public IEnumerator DoBobCycle()
        {
            for (float t = 0; t < 2 * BobDuration; t += Time.deltaTime)
            {
                m_Offset = BobAmount * (1 - Math.Abs(t - BobDuration) / BobDuration);
                yield return null;
            }
            m_Offset = 0;
        }
    }
}
