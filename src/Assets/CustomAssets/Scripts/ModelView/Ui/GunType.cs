namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
    /// <summary>
    /// The guns of the PVE shooting mode, one button and one ParticleBulletParam each.
    /// </summary>
    public enum GunType
    {
        MachineGun,
        Cannon,
        Howitzer,
    }
}
