alter table T_Yhcs add column fwfdqsj datetime;
