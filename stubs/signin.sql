-- Stand-in for the Ixlelin sign-in, which is not part of this screen: session DEMO of user ADMIN,
-- with all five rights on UID02142A and no data-rights row.
INSERT INTO ZZLIVEBLOCK VALUES ('DEMO', 'ADMIN', 'EN');
INSERT INTO ZZDOCSRIGHT VALUES
	('ADMIN', 'UID02142A', 'ACCESS'),
	('ADMIN', 'UID02142A', 'ADDNEW'),
	('ADMIN', 'UID02142A', 'UPDATE'),
	('ADMIN', 'UID02142A', 'DELETE'),
	('ADMIN', 'UID02142A', 'SECURITY_CODE');
