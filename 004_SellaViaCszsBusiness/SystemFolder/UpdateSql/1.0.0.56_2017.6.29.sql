alter table T_Fwfcj add column je decimal;
