-- Accounts for trying, for the sign-in stand-in (stubs/Security). Passwords (see the README):
-- admin / Admin#2026, auditor / Auditor#2026, partner / Partner#2026. Each password is stored as
-- Base64(SHA-256(salt bytes + UTF-16LE password)), the form the stand-in provider checks.
INSERT INTO aspnet_Roles (RoleId, RoleName, LoweredRoleName) VALUES
    ('9a1e3c52-0001-4c1b-9a1e-000000000001', 'Administrator', 'administrator'),
    ('9a1e3c52-0001-4c1b-9a1e-000000000002', 'Auditor', 'auditor');
INSERT INTO aspnet_Users (UserId, UserName, LoweredUserName, LastActivityDate) VALUES
    ('5c0d7e10-0002-4f7a-8b3e-000000000001', 'admin', 'admin', '2026-11-30 08:00:00'),
    ('5c0d7e10-0002-4f7a-8b3e-000000000002', 'auditor', 'auditor', '2026-11-30 08:00:00'),
    ('5c0d7e10-0002-4f7a-8b3e-000000000003', 'partner', 'partner', '2026-11-30 09:15:00');
INSERT INTO aspnet_Membership (UserId, Password, PasswordSalt, Email, IsApproved, IsLockedOut,
    CreateDate, LastLoginDate, LastPasswordChangedDate, FailedPasswordAttemptCount) VALUES
    ('5c0d7e10-0002-4f7a-8b3e-000000000001', '1Hp0dGa8abnT3SgwPe6iXX7UwS5gevMLFYiSxRMp7D4=',
     'nK/gYYHVZVxfanwNRnRcmw==', 'admin@example.org', 1, 0, '2026-01-05 10:00:00', '2026-11-30 08:00:00', '2026-01-05 10:00:00', 0),
    ('5c0d7e10-0002-4f7a-8b3e-000000000002', '5FL5MwZVCy9unljik9IXuYfaKf4RgPoIJxiDQ3xKMbE=',
     'mparh5+V/DbtVAtJgvMKGg==', 'auditor@example.org', 1, 0, '2026-01-05 10:00:00', '2026-11-30 08:00:00', '2026-01-05 10:00:00', 0),
    ('5c0d7e10-0002-4f7a-8b3e-000000000003', 'USU644HF4RVXQm36MI3gEIwn9NTZcELqadkK5qfHEu0=',
     'dWC3cL7yLhwEjKWPatFVOg==', 'partner@example.org', 1, 0, '2026-01-05 10:00:00', '2026-11-30 09:15:00', '2026-01-05 10:00:00', 0);
INSERT INTO aspnet_UsersInRoles (UserId, RoleId) VALUES
    ('5c0d7e10-0002-4f7a-8b3e-000000000001', '9a1e3c52-0001-4c1b-9a1e-000000000001'),
    ('5c0d7e10-0002-4f7a-8b3e-000000000002', '9a1e3c52-0001-4c1b-9a1e-000000000002');
INSERT INTO OrganizationUnits (OrganizationID, Name, LastAccessDate) VALUES (1, 'Northwind Partners', NULL);
INSERT INTO OrganizationUnitUsers (UserId, OrganizationID) VALUES ('5c0d7e10-0002-4f7a-8b3e-000000000003', 1);
